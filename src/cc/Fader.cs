using System;
using Newtonsoft.Json;

namespace cc
{
    /// <summary>
    /// One MIDI endpoint of a surface, or one mapping of a preset: the message it sends and
    /// receives, the kind of that message and the key of the control it is assigned to.
    /// Types: 0 pitch bend, 1 note, 3 controller (led ring), 100 display text, 101 meter,
    /// 102 input only.
    /// </summary>
    public class Fader
    {
        public int version;
        public int type;
        public Messenger message;
        public string key;
        /// <summary>
        /// Built without a device: it stands for every device of its interface.
        /// </summary>
        public bool is_default;

        public Fader(int version, int type, Messenger message)
        {
            this.version = version;
            this.type = type;
            this.message = message;
            is_default = message?.port == null;
        }

        public bool matches(Messenger incoming)
        {
            if (message == null || incoming == null || incoming.status != message.status) return false;
            if (!is_default && incoming.port?.id != message.port?.id) return false;
            return incoming.isPitchBend() || incoming.data1 == message.data1;
        }

        /// <summary>
        /// The message that shows the control's state on this endpoint, or null when it shows none.
        /// </summary>
        public Messenger output(Button_Mackie control)
        {
            switch (type)
            {
                case 0:
                case 3:
                    return new Messenger(message.status, message.data1, (byte)Math.Clamp(control.number(), 0, 127));
                case 1:
                    return new Messenger(message.status, message.data1, (byte)(control.is_on() ? 127 : 0));
                case 100:
                    return Mackie_protocol.Label.gainFader(message, control.get_label());
                case 101:
                    return new Messenger(message.status, (byte)(message.data1 + Math.Clamp(control.number(), 0, 127) * 12 / 127));
            }
            return null;
        }
    }
}
