/*
 * Wraps one MIDI input endpoint. _setup opens the Windows MidiInPort for id and hooks its
 * MessageReceived event to 곘.MidiBridge.shared.OnMessageReceived. setup opens a port only when
 * none is held. closePort disposes the port, so a later setup opens a fresh one. The available
 * flag records whether the last open succeeded.
 */
using System;
using System.Threading.Tasks;
using Windows.Devices.Enumeration;
using Windows.Devices.Midi;
using Newtonsoft.Json;

namespace Selsato.Midi.Control
{
    /// <summary>
    /// Input endpoint that opens a Windows MidiInPort and sends received messages to MidiBridge.shared.
    /// </summary>
    public class InputPortInformation : PortInformation
    {
        /// <summary>
        /// Kept out of JSON; stays null until an open succeeds and is set back to null by
        /// closePort.
        /// </summary>
        [JsonIgnore]
        private MidiInPort _midiInPort;

        public InputPortInformation() {}

        public InputPortInformation(DeviceInformation deviceInformation) : base(deviceInformation) {}

        public override async Task _setup()
        {
            try
            {
                if (_midiInPort == null)
                {
                    // A null id skips the lookup, and a null result from FromIdAsync takes the
                    // same branch, so available is cleared in both cases.
                    _midiInPort = id != null ? await MidiInPort.FromIdAsync(id) : null;
                    if (_midiInPort != null)
                    {
                        _midiInPort.MessageReceived += 곘.MidiBridge.shared.OnMessageReceived;
                        available = true;
                        Console.primary(Console.tag.midi, Console.flag.info, manufacturerId() + " input connected");
                    }
                    else
                    {
                        available = false;
                        Console.primary(Console.tag.midi, Console.flag.info, manufacturerId() + " input not available");
                    }
                }
            }
            catch (Exception ex)
            {
                // A thrown error only gets logged and leaves available unchanged.
                Console.error(Console.tag.midi, Console.flag.info, manufacturerId() + " input encountered an error:\n" + ex?.ToString());
            }
        }

        public override async Task setup()
        {
            if (_midiInPort != null) return;
            await _setup();
        }

        public override void closePort()
        {
            if (_midiInPort != null)
            {
                Console.primary(Console.tag.midi, Console.flag.info, name);
                _midiInPort.Dispose();
                available = false;
                _midiInPort = null;
            }
        }
    }
}
