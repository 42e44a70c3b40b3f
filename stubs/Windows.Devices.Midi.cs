// Stand-in for the Windows Runtime's MIDI API (Windows.Devices.Midi), which is not on Linux.
// VirtualMidi keeps a list of virtual devices, each one input and one output endpoint that share a
// container: watchers are told as they come and go, bytes given to Receive arrive at the opened
// inputs, and what is sent to an output is recorded. When MIDI_STANDIN_DEVICE names a device, it is
// added when a watcher starts, lines of hex bytes typed on standard input arrive from it, and every
// message sent to it is printed.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading;
using System.Threading.Tasks;
using Windows.Devices.Enumeration;
using Windows.Foundation;
using Windows.Storage.Streams;

namespace Windows.Devices.Midi
{
    public interface IMidiMessage
    {
        IBuffer RawData { get; }
        TimeSpan Timestamp { get; }
    }

    public class MidiMessageReceivedEventArgs
    {
        public IMidiMessage Message { get; internal set; }
    }

    public abstract class MidiMessageBase : IMidiMessage
    {
        public IBuffer RawData { get; protected set; }
        public TimeSpan Timestamp { get; internal set; }

        protected void Set(params int[] bytes)
        {
            RawData = bytes.Select(b => (byte)b).ToArray().AsBuffer();
        }
    }

    internal class ReceivedMessage : MidiMessageBase
    {
        public ReceivedMessage(byte[] bytes)
        {
            RawData = bytes.AsBuffer();
        }
    }

    public class MidiControlChangeMessage : MidiMessageBase
    {
        public MidiControlChangeMessage(byte channel, byte controller, byte controlValue)
        {
            Set(0xB0 | channel, controller, controlValue);
        }
    }

    public class MidiNoteOnMessage : MidiMessageBase
    {
        public MidiNoteOnMessage(byte channel, byte note, byte velocity)
        {
            Set(0x90 | channel, note, velocity);
        }
    }

    public class MidiPitchBendChangeMessage : MidiMessageBase
    {
        public MidiPitchBendChangeMessage(byte channel, ushort bend)
        {
            Set(0xE0 | channel, bend & 0x7F, bend >> 7);
        }
    }

    public class MidiChannelPressureMessage : MidiMessageBase
    {
        public MidiChannelPressureMessage(byte channel, byte pressure)
        {
            Set(0xD0 | channel, pressure);
        }
    }

    public class MidiSystemExclusiveMessage : MidiMessageBase
    {
        public MidiSystemExclusiveMessage(IBuffer rawData)
        {
            RawData = rawData;
        }
    }

    public class MidiInPort : IDisposable
    {
        public string DeviceId { get; private set; }
        public event TypedEventHandler<MidiInPort, MidiMessageReceivedEventArgs> MessageReceived;

        public static string GetDeviceSelector()
        {
            return VirtualMidi.InputSelector;
        }

        public static Task<MidiInPort> FromIdAsync(string deviceId)
        {
            VirtualMidi.Device device = VirtualMidi.Present(deviceId, true);
            MidiInPort port = null;
            if (device != null)
            {
                port = new MidiInPort { DeviceId = deviceId };
                lock (VirtualMidi.Devices) device.OpenInputs.Add(port);
            }
            return Task.FromResult(port);
        }

        internal void Deliver(IMidiMessage message)
        {
            MessageReceived?.Invoke(this, new MidiMessageReceivedEventArgs { Message = message });
        }

        public void Dispose()
        {
            lock (VirtualMidi.Devices)
            {
                foreach (VirtualMidi.Device device in VirtualMidi.Devices) device.OpenInputs.Remove(this);
            }
        }
    }

    public interface IMidiOutPort : IDisposable
    {
        void SendMessage(IMidiMessage midiMessage);
    }

    public class MidiOutPort : IMidiOutPort
    {
        VirtualMidi.Device device;

        public static string GetDeviceSelector()
        {
            return VirtualMidi.OutputSelector;
        }

        public static Task<IMidiOutPort> FromIdAsync(string deviceId)
        {
            VirtualMidi.Device device = VirtualMidi.Present(deviceId, false);
            IMidiOutPort port = device != null ? new MidiOutPort { device = device } : null;
            return Task.FromResult(port);
        }

        public void SendMessage(IMidiMessage midiMessage)
        {
            if (device == null) return;
            byte[] bytes = ((ByteBuffer)midiMessage.RawData).Bytes.ToArray();
            lock (VirtualMidi.Devices) device.Sent.Add(bytes);
            if (device.Name == VirtualMidi.StandardDevice)
            {
                System.Console.WriteLine(string.Join(" ", bytes.Select(b => b.ToString("X2"))));
            }
        }

        public void Dispose()
        {
            device = null;
        }
    }

    /// <summary>
    /// The virtual devices: each has an input and an output endpoint in one container.
    /// </summary>
    public static class VirtualMidi
    {
        public const string InputSelector = "virtual midi input";
        public const string OutputSelector = "virtual midi output";
        public static readonly string StandardDevice = Environment.GetEnvironmentVariable("MIDI_STANDIN_DEVICE");

        internal class Device
        {
            public string Name;
            public DeviceInformation Input;
            public DeviceInformation Output;
            public DeviceInformation Container;
            public List<MidiInPort> OpenInputs = new List<MidiInPort>();
            public List<byte[]> Sent = new List<byte[]>();
        }

        internal static readonly List<Device> Devices = new List<Device>();
        static readonly List<DeviceWatcher> watchers = new List<DeviceWatcher>();
        static readonly Stopwatch clock = Stopwatch.StartNew();

        /// <summary>
        /// Adds a device and tells the started watchers of its two endpoints.
        /// </summary>
        public static void Add(string name)
        {
            string container = "{" + Convert.ToHexString(Encoding.UTF8.GetBytes(name)) + "}";
            Device device = new Device { Name = name };
            device.Container = new DeviceInformation { Id = container, Name = name, Kind = DeviceInformationKind.DeviceContainer };
            device.Input = Endpoint(name, container, "in");
            device.Output = Endpoint(name, container, "out");
            lock (Devices) Devices.Add(device);
            foreach (DeviceWatcher watcher in Watchers()) Report(watcher, device);
        }

        /// <summary>
        /// Removes a device and tells the started watchers of its two endpoints.
        /// </summary>
        public static void Remove(string name)
        {
            Device device = Find(name);
            if (device == null) return;
            lock (Devices) Devices.Remove(device);
            foreach (DeviceWatcher watcher in Watchers())
            {
                watcher.OnRemoved(watcher.Selector == InputSelector ? device.Input.Id : device.Output.Id);
            }
        }

        /// <summary>
        /// Delivers bytes as one message from the device to its opened inputs.
        /// </summary>
        public static void Receive(string name, params byte[] bytes)
        {
            Receive(name, clock.Elapsed, bytes);
        }

        /// <summary>
        /// Delivers bytes as one message with the given timestamp.
        /// </summary>
        public static void Receive(string name, TimeSpan timestamp, params byte[] bytes)
        {
            Device device = Find(name);
            if (device == null) return;
            ReceivedMessage message = new ReceivedMessage(bytes) { Timestamp = timestamp };
            List<MidiInPort> ports;
            lock (Devices) ports = device.OpenInputs.ToList();
            foreach (MidiInPort port in ports) port.Deliver(message);
        }

        /// <summary>
        /// The messages sent to the device's output so far, each as its bytes.
        /// </summary>
        public static List<byte[]> Sent(string name)
        {
            Device device = Find(name);
            if (device == null) return new List<byte[]>();
            lock (Devices) return device.Sent.ToList();
        }

        public static void ClearSent(string name)
        {
            Device device = Find(name);
            if (device != null) lock (Devices) device.Sent.Clear();
        }

        internal static void Watch(DeviceWatcher watcher)
        {
            if (StandardDevice != null && Find(StandardDevice) == null)
            {
                Add(StandardDevice);
                Thread reader = new Thread(ReadStandardInput) { IsBackground = true };
                reader.Start();
            }
            List<Device> devices;
            lock (Devices)
            {
                watchers.Add(watcher);
                devices = Devices.ToList();
            }
            foreach (Device device in devices) Report(watcher, device);
        }

        internal static Device Present(string id, bool input)
        {
            lock (Devices) return Devices.FirstOrDefault(d => (input ? d.Input : d.Output).Id == id);
        }

        internal static DeviceInformation Container(string id)
        {
            lock (Devices) return Devices.FirstOrDefault(d => d.Container.Id == id)?.Container;
        }

        static Device Find(string name)
        {
            lock (Devices) return Devices.FirstOrDefault(d => d.Name == name);
        }

        static List<DeviceWatcher> Watchers()
        {
            lock (Devices) return watchers.ToList();
        }

        static void Report(DeviceWatcher watcher, Device device)
        {
            watcher.OnAdded(watcher.Selector == InputSelector ? device.Input : device.Output);
        }

        static DeviceInformation Endpoint(string name, string container, string direction)
        {
            return new DeviceInformation
            {
                Id = "virtual#" + container + "#" + direction,
                Name = name,
                Properties = new Dictionary<string, object>
                {
                    { "System.Devices.Aep.ContainerId", container },
                    { "System.Devices.DeviceInstanceId", "SWD\\VIRTUAL\\" + container + "." + direction }
                }
            };
        }

        static void ReadStandardInput()
        {
            string line;
            while ((line = System.Console.ReadLine()) != null)
            {
                try
                {
                    byte[] bytes = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                        .Select(part => byte.Parse(part, NumberStyles.HexNumber)).ToArray();
                    if (bytes.Length > 0) Receive(StandardDevice, bytes);
                }
                catch (FormatException)
                {
                    System.Console.Error.WriteLine("not hex bytes: " + line);
                }
            }
        }
    }
}
