using System.Collections.Generic;
using System.Linq;
using Selsato.Midi.Control;
using 곘;

namespace cc
{
    /// <summary>
    /// The generic mode: the mappings of the active preset tie the device's messages to the mixer's
    /// controls, and the controls' states go back out through them.
    /// </summary>
    class GrandMaster : Interface_Mackie
    {
        public static GrandMaster shared = new GrandMaster();

        private Dictionary<string, List<Fader>> faders_by_key;

        public override void activate()
        {
            activate(null, true);
        }

        public override int get_width()
        {
            return 1;
        }

        /// <summary>
        /// Reads the mappings of the active preset again; with reload the state goes out too.
        /// </summary>
        public override void activate(PortInfo device = null, bool reload = true)
        {
            faders_by_key = new Dictionary<string, List<Fader>>();
            if (!is_enabled())
            {
                return;
            }
            DeviceStore store = FileStore.LoadDeviceStore(null);
            foreach (KeyValuePair<string, Fader> pair in store?.mappings ?? new Dictionary<string, Fader>())
            {
                pair.Value.key = pair.Key;
                faders_by_key[pair.Key] = new List<Fader>() { pair.Value };
            }
            if (reload)
            {
                activate(device);
            }
        }

        public override void activate(PortInfo device = null)
        {
            foreach (Button_Mackie button in buttons())
            {
                button.bind(this, device, true);
            }
        }

        public override List<Button_Mackie> activeButtons()
        {
            return new List<Button_Mackie>();
        }

        public override List<Fader> faders_with(string key)
        {
            List<Fader> list;
            mappings().TryGetValue(key, out list);
            return list ?? new List<Fader>();
        }

        public override void message_arrived(Messenger message)
        {
            forward(mappings().Values.SelectMany(list => list).Where(fader => fader.matches(message)).ToList(), message);
        }

        public override bool has_to_skip()
        {
            return false;
        }

        /// <summary>
        /// The mappings, read at first use when no activation has read them yet.
        /// </summary>
        private Dictionary<string, List<Fader>> mappings()
        {
            if (faders_by_key == null)
            {
                activate(null, false);
            }
            return faders_by_key;
        }
    }
}
