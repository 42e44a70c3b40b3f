/*
 * Pairs an input and an output port into one controller entry whose settings (enabled, mode, xt,
 * order) are saved with Preferences and pushed to MidiBridge.shared through Refresh. The enabled,
 * outputPort, mode, xt and order setters queue their change on App.shared.dispatchQueue, so the
 * new value appears only when that work runs; inputPort is set at once. setup opens or closes the
 * ports according to enabled. writer picks GrandMaster.shared or Selsato_Mackie.instance by mode
 * to handle outgoing messages. The public backing fields carry the JSON names, and the properties
 * are ignored by the serializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Windows.Devices.Enumeration;
using Windows.Devices.Midi;
using Selsato_Midi_Control;
using Newtonsoft.Json;
using cc;
using 곘;

namespace Selsato.Midi.Control
{
    public class PortInfo
    {
        /// <summary>
        /// Grandmaster mode
        /// </summary>
        private const int ModeGrandMaster = 0;
        /// <summary>
        /// Mackie mode
        /// </summary>
        private const int ModeMackie = 1;

        /// <summary>
        /// Deserialization fills these fields directly, so it goes around the setters and triggers
        /// no Save or Refresh.
        /// </summary>
        [JsonProperty("_inputPort")]
        public InputPortInformation _inputPort;
        [JsonProperty("_outputPort")]
        public OutputPortInformation _outputPort;
        [JsonProperty("_enabled")]
        private bool _enabled = true;
        [JsonProperty("mode")]
        private int _mode = ModeGrandMaster;
        [JsonProperty("xt")]
        public bool _xt = false;
        [JsonProperty("order")]
        public int? _order;
        [JsonIgnore]
        public bool available
        {
            // Only the input port decides the getter, so a missing input reads as false even when
            // an output port is available, while the setter writes to both ports.
            get { return inputPort?.available ?? false; }
            set
            {
                if (inputPort != null) inputPort.available = value;
                if (outputPort != null) outputPort.available = value;
            }
        }
        [JsonIgnore]
        public bool connected
        {
            get { return inputPort?.connected ?? false; }
            set
            {
                if (inputPort != null) inputPort.connected = value;
                if (outputPort != null) outputPort.connected = value;
            }
        }

        /// <summary>
        /// A disabled entry counts as available, so this reads true whether or not its port is
        /// open.
        /// </summary>
        [JsonIgnore]
        public bool inputAvailable => available || !enabled;
        [JsonIgnore]
        public bool outputNotAvailable => outputPort?.available == false;

        [JsonIgnore]
        public System.Windows.Visibility visibility
        {
            get => available ?
                System.Windows.Visibility.Visible :
                System.Windows.Visibility.Visible;
        }

        [JsonIgnore]
        public bool enabled
        {
            get => _enabled;
            set
            {

                // The compare runs inside the queued work, so two quick sets in a row are each
                // checked against the value current when they run, not when they were made.
                Selsato_Midi_Control.App.shared.dispatchQueue.DispatchAsync(() =>
                {
                    if (value == _enabled) return;
                    _enabled = value;
                    // setup is not awaited; it opens or closes the ports in the background and
                    // then calls Refresh itself, so Refresh runs a second time.
                    setup();
                    Preferences.shared?.Save();
                    MidiBridge.shared.Refresh(this);

                });

            }
        }

        [JsonIgnore]
        public InputPortInformation inputPort {
            get => _inputPort;
            set
            {
                // Unlike the other setters this runs at once on the calling thread, so the
                // constructor stores the port and runs Save and Refresh before it returns.
                if (_inputPort == value) return;
                _inputPort = value;
                Preferences.shared?.Save();
                MidiBridge.shared.Refresh(this);
            }
        }
        [JsonIgnore]
        public OutputPortInformation outputPort
        {
            get => _outputPort;
            set
            {
                Selsato_Midi_Control.App.shared.dispatchQueue.DispatchAsync(() =>
                {
                    if (_outputPort == value) return;
                    _outputPort = value;
                    Preferences.shared?.Save();
                    MidiBridge.shared.Refresh(this);
                });
            }
        }

        [JsonIgnore]
        public int mode
        {
            get => _mode;
            set
            {
                Selsato_Midi_Control.App.shared.dispatchQueue.DispatchAsync(() =>
                {
                    if (value == _mode) return;
                    _mode = value;
                    Preferences.shared?.Save();
                    MidiBridge.shared.Refresh(this);
                });
            }
        }

        [JsonIgnore]
        public bool xt
        {
            get => _xt;
            set
            {
                Selsato_Midi_Control.App.shared.dispatchQueue.DispatchAsync(() =>
                {
                    if (value == _xt) return;
                    _xt = value;
                    Preferences.shared?.Save();
                    MidiBridge.shared.Refresh(this);
                });
            }
        }

        [JsonIgnore]
        public int? order
        {
            get => _order;
            set
            {
               
                // _order is never assigned here; the new value goes to MidiBridge.shared.Reorder, and
                // the field keeps its old value unless that call stores it.
                Selsato_Midi_Control.App.shared.dispatchQueue.DispatchAsync(() =>
                {
                    if (value == _order) return;
                    MidiBridge.shared.Reorder(this, value);
                });
            }
        }

        [JsonIgnore]
        public List<InputPortInformation> inputPorts
        {
            get => Preferences.shared?.inputPorts();
        }

        [JsonIgnore]
        public List<OutputPortInformation> outputPorts
        {
            get => Preferences.shared?.outputPorts();
        }

        [JsonIgnore]
        public List<int> orderList
        {
            get
            {
                // One entry per device known to Selsato_Mackie.instance, with a floor of one: 3
                // devices give [1, 2, 3] and 0 devices give [1].
                var count = Selsato_Mackie.instance.devices().Count;
                if(count < 1) count = 1;
                return Enumerable.Range(1, count).ToList();
            }
        }

        [JsonIgnore]
        public System.Windows.Visibility hide
        {
            get => enabled ?
                System.Windows.Visibility.Visible :
               System.Windows.Visibility.Hidden;
        }

        [JsonIgnore]
        public System.Windows.Visibility hideOrder
        {
            // The order picker shows only for an enabled entry in mode 1 (ModeMackie).
            get => enabled && mode == ModeMackie ?
                System.Windows.Visibility.Visible :
                System.Windows.Visibility.Hidden;
        }

        public PortInfo() {}

        public PortInfo(InputPortInformation inputPort)
        {
            this.inputPort = inputPort;
        }

        /// <summary>
        /// With a port given, only that port is opened or closed; otherwise both are handled.
        /// Refresh always runs at the end, even when nothing changed.
        /// </summary>
        public async Task setup(PortInformation port = null)
        {
            // The current enabled value is read here, so the call queued by the enabled setter,
            // which runs after _enabled is assigned, sees the new value.
            if (enabled)
            {
                if (port != null)
                {
                    await port.setup();
                }
                else
                {
                    // A missing port is skipped.
                    await (inputPort?.setup() ?? Task.CompletedTask);
                    await (outputPort?.setup() ?? Task.CompletedTask);
                }
            }
            else
            {
                if (port != null)
                {
                    port.closePort();
                }
                else
                {
                    inputPort?.closePort();
                    outputPort?.closePort();
                }
            }
            MidiBridge.shared.Refresh(this);
        }

        public void write(Messenger message)
        {
            // Hands a single message to the handler chosen by mode.
            writer().message_arrived(message);
        }

        public void write()
        {
            // activate receives the whole entry rather than one message.
            writer().activate(this);
        }

        public void doWrite(Messenger message)
        {
            // Sends through MidiBridge.shared using the input port's id as the target, so
            // inputPort must be set; the output port is not used here.
            MidiBridge.shared.Send(inputPort.id, message);
        }

        public Interface_Mackie writer()
        {
            // Any mode other than 0 or 1 falls through to GrandMaster.shared, so an unknown saved
            // value still yields a handler.
            switch (mode)
            {
                case ModeGrandMaster:
                    return GrandMaster.shared;
                case ModeMackie:
                    return Selsato_Mackie.instance;
            }
            return GrandMaster.shared;
        }

        public override string ToString()
        {
            // Returns null when no input port is set.
            return inputPort?.ToString();
        }

        public bool nameMatches()
        {
            // A missing port or name is tested as an empty string, not as null.
            return DeviceNames.matches(_inputPort?.name ?? "");
        }

        public bool nameMatchesAlternate()
        {
            return DeviceNames.matchesAlternate(_inputPort?.name ?? "");
        }

        /// <summary>
        /// Casts to Interface_Mackie to call is_enabled through that interface.
        /// </summary>
        public bool isMackieLicensedOrTrial => ((Interface_Mackie)Selsato_Mackie.instance).is_enabled();
    }
}
