using System.Collections.Generic;
using System.Linq;
using Selsato.Midi.Control;
using Selsato_Midi_Control;

namespace cc
{
    /// <summary>
    /// What a device's mode writes to: it takes the device's messages and sends the mixer's state
    /// back. Both modes see the one list of pages, which the mixer program fills.
    /// </summary>
    public abstract class Interface_Mackie
    {
        public static List<Interface_Mackie> all = new List<Interface_Mackie>();
        public static List<Page_Mackie> page_list = new List<Page_Mackie>();

        protected Interface_Mackie()
        {
            all.Add(this);
        }

        public abstract void activate();
        public abstract int get_width();
        public abstract void activate(PortInfo device = null, bool reload = true);
        public abstract void activate(PortInfo device = null);
        public abstract List<Button_Mackie> activeButtons();
        public abstract List<Fader> faders_with(string key);
        public abstract void message_arrived(Messenger message);
        public abstract bool has_to_skip();

        /// <summary>
        /// The licence check: licensed, or trial days left.
        /// </summary>
        public bool is_enabled()
        {
            return Licenser.shared.isLicensed() || Licenser.shared.trialDays() > 0;
        }

        /// <summary>
        /// The enabled devices in this mode, by order; devices without an order come last.
        /// </summary>
        public List<PortInfo> devices()
        {
            return Preferences.shared.bridges.Values
                .Where(device => device.enabled && device.writer() == this)
                .OrderBy(device => device.order ?? int.MaxValue)
                .ToList();
        }

        public List<Page_Mackie> pages()
        {
            return page_list;
        }

        public List<Layer_Mackie> layers(Page_Mackie page)
        {
            return page?.layers;
        }

        /// <summary>
        /// Every control: this mode's own and those of the pages and their layers.
        /// </summary>
        public List<Button_Mackie> buttons()
        {
            List<Button_Mackie> list = new List<Button_Mackie>(activeButtons());
            foreach (Page_Mackie page in pages())
            {
                list.AddRange(page.controls);
                foreach (Layer_Mackie layer in layers(page))
                {
                    list.AddRange(layer.controls);
                }
            }
            return list;
        }

        /// <summary>
        /// Applies the message to the controls that the faders are assigned to.
        /// </summary>
        public void forward(List<Fader> faders, Messenger message)
        {
            List<Button_Mackie> controls = buttons();
            foreach (Fader fader in faders)
            {
                foreach (Button_Mackie control in controls.Where(control => control.key == fader.key))
                {
                    control.apply(fader, message, true);
                }
            }
        }
    }
}
