using Selsato.Midi.Control;

namespace cc
{
    /// <summary>
    /// A control: a mixer control of a page, or a control of the surface's own blocks. It reads and
    /// writes its source; a control with a value stands for that value of the source (a choice
    /// among the controls of its group), one without is a switch or a level.
    /// </summary>
    public class Button_Mackie
    {
        public string type;
        public string name;
        public string label;
        public Value_Mackie source;
        public object value;
        public string key;
        public string group;

        public Button_Mackie(string type, string name, string label, Value_Mackie source, bool toggle, object parent, object value, bool fixed_label = false, bool local = false, bool hidden = false, object tag = null)
        {
            this.type = type;
            this.name = name;
            this.label = label;
            this.source = source;
            this.value = value;
            group = value != null ? type + "." + name : null;
            key = value != null ? group + "." + value : type + "." + name;
        }

        public bool is_on()
        {
            if (value != null) return value.Equals(source?.value) || value.Equals(source?.state);
            return source?.on ?? false;
        }

        public int number()
        {
            return source?.value ?? (is_on() ? 127 : 0);
        }

        public string get_label()
        {
            return source != null ? source.state ?? source.value?.ToString() : label;
        }

        /// <summary>
        /// Writes the source: a number, a text or a switch. When that changes the source, or
        /// notify is set, the new state goes to every fader assigned to this control.
        /// </summary>
        public void set_value(object new_value, bool notify)
        {
            if (source == null) return;
            bool changed;
            if (new_value is bool on)
            {
                changed = source.on != on;
                source.on = on;
            }
            else if (new_value is int number)
            {
                changed = source.value != number;
                source.value = number;
            }
            else
            {
                changed = source.state != new_value as string;
                source.state = new_value as string;
            }
            if (changed || notify)
            {
                foreach (Interface_Mackie writer in Interface_Mackie.all)
                {
                    bind(writer, null, true);
                }
            }
        }

        /// <summary>
        /// The value this control takes from that input, or null when it takes none: a button
        /// press toggles, a release does nothing, any other message gives its value.
        /// </summary>
        public int? match(Fader fader, int? midi_value)
        {
            if (!midi_value.HasValue) return null;
            if (!fader.message.isNote()) return midi_value;
            if (midi_value == 0) return null;
            return is_on() ? 0 : 127;
        }

        public void apply(Fader fader, Messenger message, bool notify)
        {
            int? taken = match(fader, message.value);
            if (!taken.HasValue) return;
            if (value != null)
            {
                set_value(value, notify);
            }
            else if (fader.message.isNote())
            {
                set_value(taken > 0, notify);
            }
            else
            {
                set_value(taken.Value, notify);
            }
        }

        /// <summary>
        /// Sends the control's state to one fader, on the devices of the interfaces that hold it
        /// (only on the given device, when there is one).
        /// </summary>
        public void attach(Fader fader, PortInfo device)
        {
            Messenger output = fader.output(this);
            if (output == null) return;
            foreach (Interface_Mackie writer in Interface_Mackie.all)
            {
                if (!writer.faders_with(key).Contains(fader)) continue;
                foreach (PortInfo target in writer.devices())
                {
                    if (device != null && target != device) continue;
                    if (fader.is_default || target.inputPort?.id == fader.message.port?.id)
                    {
                        target.doWrite(output);
                    }
                }
            }
        }

        public void bind(Interface_Mackie writer, PortInfo device, bool notify)
        {
            if (!notify) return;
            foreach (Fader fader in writer.faders_with(key).ToArray())
            {
                attach(fader, device);
            }
        }

        public void on_message(Messenger message) {}
    }

    public class Shift_Button_Mackie : Button_Mackie
    {
        public Shift_Button_Mackie(string type, string name) : base(type, name, null, new Value_Mackie(), false, null, null) {}
    }

    /// <summary>
    /// The touch sensor of a strip's fader, with the sources that strip shows.
    /// </summary>
    public class Touch_Button_Mackie : Button_Mackie
    {
        public Button_Mackie title_source;
        public Button_Mackie value_source;

        public Touch_Button_Mackie(int channel, int offset) : base(Selsato_Mackie.type_name, "touch." + (offset + channel), null, new Value_Mackie(), false, null, null) {}
    }
}
