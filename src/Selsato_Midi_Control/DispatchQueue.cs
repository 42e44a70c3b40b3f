using System;
using System.Collections.Concurrent;
using System.Threading;
using Console = Selsato.Midi.Control.Console;

namespace Selsato_Midi_Control
{
    /// <summary>
    /// Runs the queued work one item at a time, in order, on one worker thread.
    /// </summary>
    public class DispatchQueue
    {
        readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        readonly Thread thread;

        public DispatchQueue()
        {
            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        public void DispatchAsync(Action action)
        {
            work.Add(action);
        }

        /// <summary>
        /// Waits until the action has run; on the worker thread itself it runs at once.
        /// </summary>
        public void DispatchSync(Action action)
        {
            if (Thread.CurrentThread == thread)
            {
                action();
                return;
            }
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try { action(); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
        }

        void Run()
        {
            foreach (Action action in work.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception exc)
                {
                    Console.error(Console.tag.midi, Console.flag.info, exc);
                }
            }
        }
    }
}
