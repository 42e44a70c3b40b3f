using System;
using System.IO;
using System.Linq;
using System.Threading;
using Selsato.Midi.Control;
using Selsato_Midi_Control;
using Windows.Devices.Midi;
using Xunit;
using MidiApp = Selsato_Midi_Control.App;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Starts the program once for all tests, with its data folder under a temporary home, and
    /// waits for its queue.
    /// </summary>
    public static class TestApp
    {
        static readonly object gate = new object();
        static bool started;

        public static void Start()
        {
            lock (gate)
            {
                if (started) return;
                started = true;
                Environment.SetEnvironmentVariable("HOME", Directory.CreateTempSubdirectory().FullName);
                new Thread(() => MidiApp.Main(new string[0])) { IsBackground = true }.Start();
                Until(() => MidiApp.shared != null && Preferences.shared != null);
            }
        }

        /// <summary>
        /// Lets the queued work, and what it queues in turn, run, and the incoming queue flush.
        /// </summary>
        public static void Settle()
        {
            for (int round = 0; round < 3; round++)
            {
                MidiApp.shared.dispatchQueue.DispatchSync(() => { });
                Thread.Sleep(60);
            }
        }

        public static void Until(Func<bool> condition)
        {
            for (int wait = 0; wait < 500 && !condition(); wait++) Thread.Sleep(10);
            Assert.True(condition());
        }

        /// <summary>
        /// Adds a virtual device and gives back its PortInfo once both its ports are paired.
        /// </summary>
        public static PortInfo Plug(string name)
        {
            VirtualMidi.Add(name);
            Until(() => Device(name)?.outputPort != null);
            Settle();
            return Device(name);
        }

        public static PortInfo Device(string name)
        {
            MidiApp.shared.dispatchQueue.DispatchSync(() => { });
            return Preferences.shared.bridges.Values.FirstOrDefault(device => device.inputPort?.name == name);
        }
    }
}
