/*
 * Bridges MIDI hardware by watching for input and output ports with WinRT DeviceWatchers. Each
 * port is recorded in Preferences.shared and paired into a PortInfo bridge keyed by the input's
 * id. Incoming messages become Messenger events. An event is written at once when a pending event
 * with the same key has the same timestamp; otherwise it replaces that key's pending event. A
 * background thread flushes the pending events every 50 ms on the dispatch queue, writing each one
 * through the bridge found by its input port id. Send turns a Messenger into a WinRT message and
 * sends it to a bridge's output port. The constructor only subscribes to the watchers, so nothing
 * runs until Start is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Devices.Enumeration;
using Windows.Devices.Midi;
using System.Threading;
using Selsato_Midi_Control;
using Selsato.Midi.Control;
using cc;
using StringTable = App.Resources.StringTable;
using Console = Selsato.Midi.Control.Console;

namespace 곘
{
    /// <summary>
    /// Shared singleton. Watcher callbacks and incoming messages hop onto App.shared.dispatchQueue,
    /// and the flush thread calls DispatchSync on that same queue, so pendingEvents is only touched
    /// from it.
    /// </summary>
    public class MidiBridge
    {
        /// <summary>
        /// Created on first use of the type. Its watchers stay idle until Start is called.
        /// </summary>
        public static MidiBridge shared = new MidiBridge();

        DeviceWatcher inputWatcher;
        DeviceWatcher outputWatcher;

        /// <summary>
        /// Flush period in milliseconds. A queued event waits up to about this long, plus the flush
        /// itself, before it is written.
        /// </summary>
        const int SleepTime = 50;
        Thread thread;

        /// <summary>
        /// Keyed by the event's key, so between flushes only the latest event per key survives.
        /// </summary>
        Dictionary<string, Messenger> pendingEvents;

        /// <summary>
        /// Removed events are routed to the Updated handlers, which disable the port instead of
        /// deleting it.
        /// </summary>
        public MidiBridge()
        {
            pendingEvents = new Dictionary<string, Messenger>();
            inputWatcher = DeviceInformation.CreateWatcher(MidiInPort.GetDeviceSelector());
            outputWatcher = DeviceInformation.CreateWatcher(MidiOutPort.GetDeviceSelector());

            inputWatcher.Added += this.OnInputAdded;
            inputWatcher.Removed += this.OnInputUpdated;

            outputWatcher.Added += OnOutputAdded;
            outputWatcher.Removed += OnOutputUpdated;
        }

        public void Start()
        {
            Console.primary(StringTable.String88(), StringTable.String89(), StringTable.String89());
            inputWatcher.Start();
            outputWatcher.Start();

            // Each call creates a new flush thread, so Start is meant to run once.
            StartThread();
        }

        public void Refresh(PortInfo device = null)
        {
            // Only a call that passes a device reassigns orders. AssignOrder itself calls
            // Refresh() with no device, which keeps the two from recursing.
            if (device != null) AssignOrder();
            Selsato_Mackie.instance.activate(null, true);
            Selsato_Midi_Control.Views.PreferencesViewController.shared?.refresh();
        }

        public void AssignOrder()
        {
            // Finds the highest existing order, starting from -1 so that an all-new list begins at
            // 0. For example, orders 0, 2, null, null give a max of 2, and the two new devices
            // then get 3 and 4.
            int order = -1; // max order
            bool is_new = false;
            foreach (var device in Selsato_Mackie.instance.devices())
            {
                if (device.order != null)
                {
                    order = Math.Max(order, device.order ?? -1);
                }
                else
                {
                    is_new = true;
                }
            }
            // New orders are handed out in the iteration order of devices(), one past the previous
            // maximum each time.
            if (is_new)
            {
                int new_order = order + 1;
                var devices = Selsato_Mackie.instance.devices();
                foreach (var device in devices)
                {
                    if (device.order == null)
                    {
                        device.order = new_order;
                        new_order++;
                    }
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// The first device whose _order equals prev_index takes device.order, and device takes
        /// prev_index. device must not be null despite the default.
        /// </summary>
        public void Reorder(PortInfo device = null, int? prev_index = null)
        {
            // Swaps positions. For example, if device.order is 1 and prev_index is 3, the device
            // whose _order is 3 gets 1 and device gets 3.
            foreach (var device_iter in Selsato_Mackie.instance.devices())
            {
                if (device_iter._order == prev_index)
                {
                    device_iter._order = device.order;
                    break;
                }
            }
            device._order = prev_index;

            // The new orders are saved first. Refresh(device) then runs AssignOrder, so any
            // devices still without an order get numbered.
            Preferences.shared?.Save();
            this.Refresh(device);
        }


        public void OnMessageReceived(Windows.Devices.Midi.MidiInPort midi_in, MidiMessageReceivedEventArgs args)
        {

            Selsato_Midi_Control.App.shared.dispatchQueue.DispatchAsync(delegate
            {
                var message = args.Message;

                // Messages shorter than three bytes are dropped, including two-byte MIDI messages
                // such as channel pressure. Longer ones, such as sysex, become an event built from
                // their first three bytes only.
                if (message.RawData.Length < 3) return;

                byte code = message.RawData.GetByte(0);
                byte param1 = message.RawData.GetByte(1);
                byte param2 = message.RawData.GetByte(2);

                var midi_event = new Messenger(code, param1, param2);
                midi_event.timestamp = message.Timestamp;


                this.HandleEvent(midi_event, midi_in);

            });
        }

        void HandleEvent(Messenger midi_event, Windows.Devices.Midi.MidiInPort midi_in)
        {
            var device_iter = this.FindBridgeDevice(midi_in);
            if (device_iter?.enabled ?? false)
            {
                midi_event.port = device_iter.inputPort;

                Console.primary(StringTable.String88(), StringTable.String90(), midi_event.ToString());

                Messenger prev = null;
                pendingEvents.TryGetValue(midi_event.key, out prev);

                // With no pending event, the comparison against null is false, so the event is
                // queued. Example: a first event with key k at timestamp t is queued; a second
                // with key k and the same t is written at once, while the queued one still flushes
                // later.
                if (prev?.timestamp == midi_event.timestamp)
                {
                    this.RouteEvent(device_iter, midi_event, false);
                }
                else
                {
                    this.RouteEvent(device_iter, midi_event, true);
                }
            }
            else
            {
                Console.error(StringTable.String88(), StringTable.String90(), StringTable.String91() + midi_in?.DeviceId);
            }
        }

        void RouteEvent(PortInfo device, Messenger midi_event, bool queue_later = true)
        {
            midi_event.port = device.inputPort;
            if (queue_later)
            {
                this.QueueEvent(midi_event);
            }
            else
            {
                this.DispatchEvent(midi_event);
            }
        }

        void QueueEvent(Messenger midi_event)
        {
            // Overwrites any earlier pending event with the same key. For example, three moves of
            // one control within a flush window leave only the last to be written.
            pendingEvents[midi_event.key] = midi_event;
        }

        /// <summary>
        /// Routing goes by the input port's id. Events without a port are dropped.
        /// </summary>
        void DispatchEvent(Messenger midi_event)
        {
            if (midi_event.port?.id == null) return;

            // The lookup uses the input port's id, which is the same key GetOrAddBridge stores
            // bridges under.
            var device = Preferences.shared.bridge(midi_event.port?.id);
            device?.write(midi_event);
        }

        public void StartThread()
        {
            thread = new Thread(this.ThreadLoop);
            // A background thread, so its endless loop doesn't keep the process alive at exit.
            thread.IsBackground = true;
            thread.Start();
        }

        void ThreadLoop()
        {
            Console.primary(StringTable.String92(), StringTable.String93(), StringTable.String93());
            while (true)
            {
                // DispatchSync makes the flush run on the same queue that fills pendingEvents. The
                // next sleep begins only after the flush has finished.
                Selsato_Midi_Control.App.shared.dispatchQueue.DispatchSync(FlushQueue);
                Thread.Sleep(SleepTime);
            }
        }

        void FlushQueue()
        {
            if (pendingEvents.Count > 0)
            {
                foreach (var pair in pendingEvents)
                {
                    var midi_event = pair.Value;
                    Console.primary(StringTable.String88(), StringTable.String95(), midi_event.ToString());

                    this.DispatchEvent(midi_event);
                }
                // The dictionary is cleared after the loop, because changing a Dictionary while
                // enumerating it throws.
                pendingEvents.Clear();
            }
        }

        public void Send(string device_id, Messenger midi_event)
        {
            if (midi_event.status != 0xD0)
            {
                Console.primary(StringTable.String88(), StringTable.String94(), midi_event.ToString());
            }

            // A null id returns here, after the log line above has already been written.
            if (device_id == null) return;

            try
            {
                var device = Preferences.shared.bridge(device_id);

                // Returns silently when the bridge is missing, disconnected, disabled, or
                // writer().is_enabled() is false.
                if (device == null || !device.connected || !device.enabled) return;

                if (!device.writer().is_enabled()) return;

                IMidiMessage midi_message = null;
                // Event types are tested in this order. An event that matches none leaves
                // midi_message null, and nothing is sent.
                if (midi_event.isCC())
                {
                    midi_message = new MidiControlChangeMessage(midi_event.channel(), midi_event.data1, midi_event.data2);
                }
                else if (midi_event.isNote())
                {
                    // Note events are sent as note-on, with data1 as the note and data2 as the
                    // velocity.
                    midi_message = new MidiNoteOnMessage(midi_event.channel(), midi_event.data1, midi_event.data2);
                }
                else if (midi_event.isPitchBend())
                {
                    // Only data2 feeds the 14-bit value, so the low seven bits are always zero. For
                    // example, 64 × 128 = 8192 and 127 × 128 = 16256.
                    midi_message = new MidiPitchBendChangeMessage(midi_event.channel(), (ushort)(midi_event.data2 * 128));
                }
                else if (midi_event.isChannelPressure())
                {
                    // Channel pressure carries only data1, and data2 is ignored.
                    midi_message = new MidiChannelPressureMessage(midi_event.channel(), midi_event.data1);
                }
                else if (midi_event.isSysex())
                {
                    // Sysex sends the event's full byte list rather than the three data fields.
                    midi_message = new MidiSystemExclusiveMessage(midi_event.bytes.ToArray().AsBuffer());
                }

                // If the bridge has no output port, the built message is discarded.
                if (midi_message != null && device.outputPort != null)
                {
                    device.outputPort.send(midi_message);
                }
            }
            catch (Exception exc)
            {
                Console.primary(StringTable.String88(), StringTable.String94(), exc);
            }
        }

        PortInfo FindBridgeDevice(MidiInPort port)
        {
            // A null port or a null DeviceId gives null, and HandleEvent then logs the port as
            // unknown.
            var port_id = port?.DeviceId;
            if (port_id == null) return null;

            return Preferences.shared.bridge(port_id);
        }

        InputPortInformation GetOrAddInput(DeviceInformation info)
        {
            string id = info?.Id;
            var device = Preferences.shared.inputPort(id);
            // An id that is already known keeps its stored object and only refreshes that object's
            // device information, so the same entry is reused across reconnects.
            if (device == null)
            {
                device = new InputPortInformation(info);
                Preferences.shared.add(id, device);
            }
            else
            {
                device.setupDeviceInformation(info);
            }
            return device;
        }

        OutputPortInformation GetOrAddOutput(DeviceInformation info)
        {
            string id = info?.Id;
            var device = Preferences.shared.outputPort(id);
            // Mirrors GetOrAddInput, using the outputs.
            if (device == null)
            {
                device = new OutputPortInformation(info);
                Preferences.shared.add(id, device);
            }
            else
            {
                device.setupDeviceInformation(info);
            }
            return device;
        }

        /// <summary>
        /// The bridge is keyed by the input's id, and a null input gives null. Ports are filled
        /// only while unset, so an existing pairing is never overwritten.
        /// </summary>
        PortInfo GetOrAddBridge(InputPortInformation input)
        {
            string id = input?.id;
            if (id == null) return null;
            var device = Preferences.shared.bridge(id);
            if (device == null)
            {
                device = new PortInfo(input);
                Preferences.shared.add(id, device);
            }

            // If no output matches yet, the bridge stays without one. When that output arrives
            // later, GetBridge comes back here and fills it in.
            if (device.outputPort == null)
            {
                var output_device = this.FindOutput(input);
                if (output_device != null)
                {
                    device.outputPort = output_device;
                }
            }
            if (device.inputPort == null)
            {
                device.inputPort = input;
            }

            return device;
        }

        PortInfo GetBridge(OutputPortInformation output)
        {
            // If no input matches, GetOrAddBridge receives null and returns null, so an output
            // without a known input gets no bridge.
            var inputDevice = this.FindInput(output);
            return this.GetOrAddBridge(inputDevice);
        }

        InputPortInformation FindInput(OutputPortInformation output)
        {
            InputPortInformation inputDevice = null;
            // The loop does not stop at a match, so when several inputs match, the last one in the
            // dictionary's order is kept.
            foreach (var input_port in Preferences.shared.inputs.Values)
            {
                if (input_port.areSame(output))
                {
                    inputDevice = input_port;
                }
            }
            return inputDevice;
        }

        OutputPortInformation FindOutput(InputPortInformation input)
        {
            OutputPortInformation outputDevice = null;
            foreach (var output_device in Preferences.shared.outputs.Values)
            {
                // As in FindInput, the last match wins.
                if (input.areSame(output_device))
                {
                    outputDevice = output_device;
                }
            }
            return outputDevice;
        }

        void OnInputAdded(DeviceWatcher watcher, DeviceInformation args)
        {
            // Watcher events arrive on watcher threads. Handling them on the dispatch queue keeps
            // all Preferences changes on one queue, and the catch stops a failing device from
            // throwing there.
            Selsato_Midi_Control.App.shared.dispatchQueue.DispatchAsync(delegate
            {
                try
                {
                    Console.primary(StringTable.String88(), StringTable.String169(), args?.Name);
                    var input_port = this.GetOrAddInput(args);
                    this.SetInputEnabled(input_port, true);
                }
                catch (Exception exc)
                {
                    Console.primary(StringTable.String88(), StringTable.String169(), exc);
                }
            });
        }

        void OnInputUpdated(DeviceWatcher watcher, DeviceInformationUpdate args)
        {
            Selsato_Midi_Control.App.shared.dispatchQueue.DispatchAsync(delegate
            {
                try
                {
                    // Handles a removed input. An id with no stored input gives null, which
                    // SetInputEnabled ignores.
                    var input_port = Preferences.shared.inputPort(args?.Id);
                    this.SetInputEnabled(input_port, false);
                }
                catch (Exception exc)
                {
                    Console.primary(StringTable.String88(), StringTable.String170(), exc);
                }
            });
        }

        void OnOutputAdded(DeviceWatcher watcher, DeviceInformation args)
        {
            Selsato_Midi_Control.App.shared.dispatchQueue.DispatchAsync(delegate
            {
                try
                {
                    var output_port = this.GetOrAddOutput(args);
                    this.SetOutputEnabled(output_port, true);
                }
                catch (Exception exc)
                {
                    Console.primary(StringTable.String88(), StringTable.String171(), exc);
                }
            });
        }

        void OnOutputUpdated(DeviceWatcher watcher, DeviceInformationUpdate args)
        {
            Selsato_Midi_Control.App.shared.dispatchQueue.DispatchAsync(delegate
            {
                try
                {
                    // Handles a removed output. An unknown id gives null, which SetOutputEnabled
                    // ignores.
                    var output_port = Preferences.shared.outputPort(args?.Id);
                    this.SetOutputEnabled(output_port, false);
                }
                catch (Exception exc)
                {
                    Console.primary(StringTable.String88(), StringTable.String172(), exc);
                }
            });
        }

        public void ResetUnavailable()
        {
            foreach (var pair in Preferences.shared.bridges)
            {
                var device = pair.Value;
                // Calls setup() with no argument on each bridge marked unavailable, to retry it.
                if (!device.available)
                {
                    device.setup();
                }
            }
        }

        public void SetInputEnabled(InputPortInformation input_device, bool toggle)
        {
            if(input_device == null)
            {
                return;
            }

            input_device.available = toggle;
            input_device.connected = true;
            
            // Enabling finds or makes the bridge and sets it up with this input. Disabling closes
            // the port but keeps the input and its bridge in Preferences.
            if (toggle)
            {
                var enabled_device = this.GetOrAddBridge(input_device);
                enabled_device?.setup(input_device);
            }
            else
            {
                input_device.available = false;
                input_device.connected = false;
                input_device.closePort();
            }

            Selsato_Midi_Control.Views.PreferencesViewController.shared?.refresh();
        }

        public void SetOutputEnabled(OutputPortInformation device, bool toggle)
        {
            
            if (device == null)
            {
                return;
            }

            device.available = toggle;
            device.connected = toggle;

            // Enabling reaches the bridge through the matching input. If there is none, no setup
            // runs.
            if (toggle)
            {
                var enabled_device = this.GetBridge(device);
                enabled_device?.setup(device);
            }
            else
            {
                device.available = false;
                device.connected = false;
                device.closePort();
            }

            Selsato_Midi_Control.Views.PreferencesViewController.shared?.refresh();

            // Runs for both enabling and disabling, reactivating the writer of each bridge whose
            // output id matches this device.
            foreach (var d in this.GetBridges(device))
            {
                d.writer().activate(d, true);
            }
        }

        public void RefreshBridges(OutputPortInformation device)
        {
            foreach (var bridge in this.GetBridges(device))
            {
                // Calls write() on each bridge that uses this output.
                bridge.write();
            }
        }

        /// <summary>
        /// Matches bridges by output id over a copy of the values. outputDevice must not be null.
        /// </summary>
        public List<PortInfo> GetBridges(OutputPortInformation outputDevice)
        {
            var bridges = new List<PortInfo>();
            foreach (var bridge in Preferences.shared.bridges.Values.ToList())
            {
                if (bridge.outputPort?.id == outputDevice.id)
                {
                    bridges.Add(bridge);
                }
            }
            return bridges;
        }
    }

}
