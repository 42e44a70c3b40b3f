using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Selsato.Midi.Control;

namespace cc
{
    /// <summary>
    /// One MIDI message: its bytes, the input port it came from and when it arrived. Only the bytes
    /// are saved as JSON.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class Messenger
    {
        [JsonProperty("bytes")]
        public List<byte> bytes;
        public InputPortInformation port;
        public TimeSpan timestamp;

        public Messenger(byte status, byte data) : this(new List<byte>() { status, data }) {}

        public Messenger(byte status, byte data1, byte data2) : this(new List<byte>() { status, data1, data2 }) {}

        [JsonConstructor]
        public Messenger(List<byte> bytes)
        {
            this.bytes = bytes;
        }

        public byte status => bytes[0];
        public byte data1 => bytes.Count > 1 ? bytes[1] : (byte)0;
        public byte data2 => bytes.Count > 2 ? bytes[2] : (byte)0;

        /// <summary>
        /// The last data byte, or null for a message without data or a system exclusive one.
        /// </summary>
        public int? value => bytes.Count > 1 && !isSysex() ? bytes[bytes.Count - 1] : (int?)null;

        /// <summary>
        /// Two events with the same key replace each other in the queue: same port, status and,
        /// except for pitch bend, the same first data byte.
        /// </summary>
        public string key => port?.id + " " + status + (isPitchBend() ? "" : " " + data1);

        public bool isCC() => (status & 0xF0) == 0xB0;
        public bool isNote() => (status & 0xF0) == 0x90;
        public bool isPitchBend() => (status & 0xF0) == 0xE0;
        public bool isChannelPressure() => (status & 0xF0) == 0xD0;
        public bool isSysex() => status == 0xF0;
        public bool isNumber() => value.HasValue;
        public byte channel() => (byte)(status & 0x0F);

        public override string ToString()
        {
            return string.Join(" ", bytes.Select(b => b.ToString("X2")));
        }
    }
}
