using System;
using System.Collections.Generic;
using cc;
using 곘;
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
                Until(() => FileStore.FileExists(FileStore.StoreFilePath));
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

        /// <summary>
        /// Takes the device away and back, so that its mode is activated for it again.
        /// </summary>
        public static void Replug(string name)
        {
            VirtualMidi.Remove(name);
            Settle();
            VirtualMidi.Add(name);
            Settle();
        }

        /// <summary>
        /// Holds the queue while inject runs, so that what it delivers is handled in one go.
        /// </summary>
        public static void Held(Action inject)
        {
            using (ManualResetEventSlim gate = new ManualResetEventSlim())
            {
                MidiApp.shared.dispatchQueue.DispatchAsync(() => gate.Wait());
                Thread.Sleep(120);
                inject();
                gate.Set();
                Settle();
            }
        }

        /// <summary>
        /// Makes the default preset map the controls, shows them on one page of the mixer, and
        /// plugs a device in generic mode that reads the preset when it is activated.
        /// </summary>
        public static PortInfo Mapped(string name, Dictionary<string, Fader> mappings, params Button_Mackie[] controls)
        {
            FileStore.SaveDeviceStore(mappings, FileStore.StoreFilePath);
            Page_Mackie page = new Page_Mackie { name = name };
            page.controls.AddRange(controls);
            Interface_Mackie.page_list.Clear();
            Interface_Mackie.page_list.Add(page);
            PortInfo device = Plug(name);
            Replug(name);
            return device;
        }

        public static PortInfo Device(string name)
        {
            MidiApp.shared.dispatchQueue.DispatchSync(() => { });
            return Preferences.shared.bridges.Values.FirstOrDefault(device => device.inputPort?.name == name);
        }
    }
}
