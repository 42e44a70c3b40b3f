using System;
using System.Threading.Tasks;
using Windows.Devices.Enumeration;
using Windows.Devices.Midi;
using Newtonsoft.Json;

namespace Selsato.Midi.Control
{
    /// <summary>
    /// Output endpoint that opens a Windows MidiOutPort and sends messages on it.
    /// </summary>
    public class OutputPortInformation : PortInformation
    {
        [JsonIgnore]
        private IMidiOutPort _midiOutPort;

        public OutputPortInformation() {}

        public OutputPortInformation(DeviceInformation deviceInformation) : base(deviceInformation) {}

        public override async Task _setup()
        {
            try
            {
                if (_midiOutPort == null)
                {
                    _midiOutPort = id != null ? await MidiOutPort.FromIdAsync(id) : null;
                    available = _midiOutPort != null;
                    Console.primary(Console.tag.midi, Console.flag.info, manufacturerId() + (available ? " output connected" : " output not available"));
                }
            }
            catch (Exception ex)
            {
                Console.error(Console.tag.midi, Console.flag.info, manufacturerId() + " output encountered an error:\n" + ex?.ToString());
            }
        }

        public override async Task setup()
        {
            if (_midiOutPort != null) return;
            await _setup();
        }

        public override void closePort()
        {
            if (_midiOutPort != null)
            {
                Console.primary(Console.tag.midi, Console.flag.info, name);
                _midiOutPort.Dispose();
                available = false;
                _midiOutPort = null;
            }
        }

        public void send(IMidiMessage message)
        {
            _midiOutPort?.SendMessage(message);
        }
    }
}
