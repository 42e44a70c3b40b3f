using System.Collections.Generic;
using System.Linq;
using 곘;
using StringTable = App.Resources.StringTable;
using Selsato.Midi.Control;

namespace cc
{
    class Selsato_Mackie : Interface_Mackie
    {
        public const string type_name = "mackie";
        public const string fader_page = "faderPage";
        public static Page_Mackie current_page;
        public static Layer_Mackie current_layer;

        public override void activate()
        {
            activate(null, true);
        }

        public override int get_width()
        {
            return 1;
        }

        public override void activate(PortInfo device = null, bool reload = true)
        {
            strip_groups = new List<StripGroup_Mackie>();
            faders_by_key = new Dictionary<string, List<Fader>>();
            buttons_by_key = new Dictionary<string, Button_Mackie>();
            strip_width = 0;
            only_pages = false;
            only_faders = false;
            if (!is_enabled())
            {
                return;
            }
            List<PortInfo> device_list = devices();
            foreach (PortInfo item in device_list)
            {
                strip_width = item.nameMatchesAlternate() ? 8 : 8;
                only_pages = only_pages && item.nameMatches();
                only_faders = only_faders && item.nameMatchesAlternate();
            }
            rules = new GlobalBlock();
            for (int index = 0; index < device_list.Count; index++)
            {
                StripGroup_Mackie group = new StripGroup_Mackie(device_list[index], index);
                strip_groups.Add(group);
            }
            activate(false);
            if (reload)
            {
                activate(null);
            }
        }

        public void updateGeometry()
        {
            instance.activate(false);
            instance.activate(null);
        }

        public Layer_Mackie selected_layer()
        {
            if (current_page is FaderPage_Mackie)
            {
                return ((FaderPage_Mackie)current_page).layer;
            }
            return null;
        }

        public override void activate(PortInfo device = null)
        {
            foreach (Button_Mackie button in buttons())
            {
                button.bind(this, device, true);
            }
            foreach (StripGroup_Mackie group in strip_groups)
            {
                group.refresh();
            }
        }

        public List<Mackie_part> all_parts()
        {
            List<Mackie_part> parts = new List<Mackie_part>() { rules };
            parts.AddRange(strip_groups);
            return parts;
        }

        public override List<Button_Mackie> activeButtons()
        {
            return buttons_by_key.Values.ToList();
        }

        public void assign(Fader fader, Button_Mackie button, bool notify)
        {
            button = button ?? none_button;
            if (fader.key != button.key)
            {
                if (fader.key != null)
                {
                    List<Fader> old_list;
                    faders_by_key.TryGetValue(fader.key, out old_list);
                    old_list.RemoveAll(item => item == fader);
                }
                fader.key = button.key;
                if (fader.key != null)
                {
                    List<Fader> new_list;
                    faders_by_key.TryGetValue(fader.key, out new_list);
                    new_list = new_list ?? new List<Fader>();
                    new_list.Add(fader);
                    faders_by_key[fader.key] = new_list;
                }
                if (notify)
                {
                    button.attach(fader, null);
                }
            }
        }

        public override List<Fader> faders_with(string key)
        {
            List<Fader> list;
            faders_by_key.TryGetValue(key, out list);
            return list ?? new List<Fader>();
        }

        public void Add(Button_Mackie button)
        {
            buttons_by_key[button.key] = button;
        }

        public Button_Mackie get_button(string key)
        {
            if (key == null)
            {
                return null;
            }
            Button_Mackie button;
            buttons_by_key.TryGetValue(key, out button);
            return button;
        }

        public override void message_arrived(Messenger message)
        {
            if (message.isSysex())
            {
                if (has_full_length(message))
                {
                    activate(null);
                }
            }
            else
            {
                List<Fader> unhandled = new List<Fader>();
                bool handled = false;
                foreach (List<Fader> list in faders_by_key.Values)
                {
                    foreach (Fader fader in list)
                    {
                        if (fader.matches(message))
                        {
                            Button_Mackie button = get_button(fader.key);
                            handled = handled || handle(fader, message, button);
                            if (!handled)
                            {
                                unhandled.Add(fader);
                            }
                        }
                    }
                }
                forward(unhandled, message);
                if (handled)
                {
                    activate(true);
                }
            }
        }

        public override bool has_to_skip()
        {
            return false;
        }

        public bool has_full_length(Messenger message)
        {
            return message.bytes.Count == 18;
        }

        public void activate(bool refresh)
        {
            update_channel_range();
            update_bank_range();
            update_page();
            update_layer();
            foreach (Mackie_part part in all_parts())
            {
                part.activate(refresh);
            }
        }

        public void update_page()
        {
            int last = all_pages().Count - 1;
            page_range.max = last > 0 ? last : 0;
            int index = page_range.value.GetValueOrDefault();
            current_page = page_at(index);
        }

        public void update_layer()
        {
            int last = all_pages().Count - 1;
            layer_range.max = last > 0 ? last : 0;
            int index = layer_range.value.GetValueOrDefault();
            current_layer = layer_at(index);
        }

        public Page_Mackie page_at(int index)
        {
            List<Page_Mackie> list = all_pages();
            Page_Mackie page = null;
            if (list.Count > index)
            {
                page = list[index];
            }
            return page;
        }

        public Layer_Mackie layer_at(int index)
        {
            List<Layer_Mackie> list = visible_layers();
            Layer_Mackie layer = null;
            if (list.Count > index)
            {
                layer = list[index];
            }
            return layer;
        }

        public List<Layer_Mackie> visible_layers()
        {
            List<Layer_Mackie> list = layers(current_page) ?? new List<Layer_Mackie>();
            string filter = filter_button.state;
            if (filter == ViewBlock.VirtualInputKey)
            {
                list = list != null ? list.Where(layer => layer.isFade()).ToList() : null;
            }
            else if (filter == ViewBlock.InstrumentsKey)
            {
                list = list != null ? list.Where(layer => layer.useOtherFade()).ToList() : null;
            }
            else if (filter == ViewBlock.InputsKey)
            {
                list = list != null ? list.Where(layer => !layer.useOtherFade()).ToList() : null;
            }
            else if (filter == ViewBlock.OutputsKey)
            {
                list = list != null ? list.Where(layer => layer.isWide()).ToList() : null;
            }
            return list ?? new List<Layer_Mackie>();
        }

        public List<Page_Mackie> all_pages()
        {
            List<Page_Mackie> list = pages();
            return list ?? new List<Page_Mackie>();
        }

        public List<ChannelBlock> strips()
        {
            List<ChannelBlock> list = new List<ChannelBlock>();
            foreach (StripGroup_Mackie group in strip_groups)
            {
                list.AddRange(group.strips);
            }
            return list;
        }

        public void shift_page(Fader fader, Messenger message, int delta)
        {
            int? page = page_range.value + delta;
            if (page < page_range.min)
            {
                page = page_range.min;
            }
            else if (page > page_range.max)
            {
                page = page_range.max;
            }
            foreach (ChannelBlock strip in strips())
            {
                Button_Mackie button = strip.SelectControl;
                if (button.match(fader, message.value).HasValue)
                {
                    button.set_value(page, true);
                }
            }
            update_page();
            update_layer();
        }

        public void shift_layer(Fader fader, Messenger message, int delta)
        {
            int? layer = layer_range.value + delta;
            if (layer < layer_range.min)
            {
                layer = layer_range.min;
            }
            else if (layer > layer_range.max)
            {
                layer = layer_range.max;
            }
            foreach (ChannelBlock strip in strips())
            {
                Button_Mackie button = strip.RecControl;
                if (button.match(fader, message.value).HasValue)
                {
                    button.set_value(layer, true);
                }
            }
            update_layer();
        }

        public bool step(Fader_of_faders range, Fader fader, Messenger message, int delta)
        {
            if (!(message.value > 0))
            {
                return false;
            }
            int? next = range.value + delta;
            if (next < range.min)
            {
                next = range.min;
            }
            else if (next > range.max)
            {
                next = range.max;
            }
            if (range.value != next)
            {
                range.value = next;
                return true;
            }
            return false;
        }

        public bool step_bank(Fader fader, Messenger message, int delta)
        {
            return step(bank_range, fader, message, delta);
        }

        public bool step_channel(Fader fader, Messenger message, int delta)
        {
            return step(channel_range, fader, message, delta);
        }

        public void update_bank_range()
        {
            int count = 1;
            if (mode_button.state == AssignBlock.PansKey)
            {
                count = 2;
            }
            bank_range.min = 0;
            bank_range.max = count - 1 < 0 ? 0 : count - 1;
            if (only_faders)
            {
                int offset = page_range.value.GetValueOrDefault() - channel_range.value.GetValueOrDefault();
                bank_range.min = bank_range.min - offset;
                bank_range.max = bank_range.max - offset;
            }
        }

        public void update_channel_range()
        {
            int last = all_pages().Count - 1;
            last = last > 0 ? last : 0;
            channel_range.max = last;
        }

        public bool handle(Fader fader, Messenger message, Button_Mackie button)
        {
            if (button != null)
            {
                button.on_message(message);
            }
            if (message.value == 0 && !(button is Shift_Button_Mackie))
            {
                return false;
            }
            if (fader == rules.Flip.BankLeftButton)
            {
                return step_channel(fader, message, -8);
            }
            else if (fader == rules.Flip.BankRightButton)
            {
                return step_channel(fader, message, 8);
            }
            else if (fader == rules.Flip.ChannelLeftButton)
            {
                return step_channel(fader, message, -1);
            }
            else if (fader == rules.Flip.ChannelRightButton)
            {
                return step_channel(fader, message, 1);
            }
            else if (fader == rules.Transport.JogWheel)
            {
                if (message.value == 65)
                {
                    return step_channel(fader, message, -1);
                }
                else
                {
                    return step_channel(fader, message, 1);
                }
            }
            else if (fader == rules.Transport.CursorDownButton)
            {
                shift_layer(fader, message, -1);
                return true;
            }
            else if (fader == rules.Transport.CursorUpButton)
            {
                shift_layer(fader, message, 1);
                return true;
            }
            else if (fader == rules.Transport.CursorLeftButton)
            {
                shift_page(fader, message, -1);
                return true;
            }
            else if (fader == rules.Transport.CursorRightButton)
            {
                shift_page(fader, message, 1);
                return true;
            }
            else
            {
                return handle_button(fader, message, button);
            }
        }

        public bool handle_button(Fader fader, Messenger message, Button_Mackie button)
        {
            if (!(button != null && button != none_button) || fader.key == null)
            {
                return false;
            }
            if (button is Shift_Button_Mackie)
            {
                shift_pressed = message.value > 0;
                return true;
            }
            button = translate(button, message);
            foreach (Button_Mackie item in activeButtons())
            {
                if (button.key == item.key || button.group != null && button.group == item.group)
                {
                    if (button.value != null)
                    {
                        item.set_value(button.value, true);
                        reset_bank();
                        update_page();
                        update_layer();
                    }
                    else
                    {
                        item.apply(fader, message, true);
                    }
                }
            }
            return true;
        }

        public void reset_bank()
        {
            bank_range.value = bank_range.min;
        }

        public Button_Mackie translate(Button_Mackie button, Messenger message)
        {
            if (!message.isNote())
            {
                return button;
            }
            else if (button == rules.Assign.Section5Control && mode_button.state == AssignBlock.PluginsKey)
            {
                return rules.Assign.Section6Control;
            }
            else if (button == rules.Assign.Section3Control && mode_button.state == AssignBlock.PansKey)
            {
                return rules.Assign.Section4Control;
            }
            else if (button == rules.Assign.Section1Control && mode_button.state == AssignBlock.TrackKey && message.isNumber())
            {
                return rules.Assign.Section2Control;
            }
            else
            {
                return button;
            }
        }

        public List<Button_Mackie> buttons_for(string group)
        {
            List<Button_Mackie> result = new List<Button_Mackie>();
            Button_Mackie button = get_button(group);
            if (button != null)
            {
                return new List<Button_Mackie>() { button };
            }
            foreach (Button_Mackie item in activeButtons())
            {
                if (item.group == group)
                {
                    result.Add(item);
                }
            }
            return result;
        }

        private GlobalBlock rules = new GlobalBlock();
        private List<StripGroup_Mackie> strip_groups = new List<StripGroup_Mackie>();
        private Dictionary<string, List<Fader>> faders_by_key = new Dictionary<string, List<Fader>>();
        private Dictionary<string, Button_Mackie> buttons_by_key = new Dictionary<string, Button_Mackie>();

        public static Button_Mackie none_button = new Button_Mackie(StringTable.String4(), StringTable.String129(), null, null, false, null, null, true, true, false, null);
        public static Button_Mackie_page mode_button = new Button_Mackie_page(AssignBlock.PansKey, new List<string>() { AssignBlock.TrackKey, AssignBlock.SendsKey, AssignBlock.PansKey, AssignBlock.PluginsKey, AssignBlock.PreampKey, AssignBlock.GainsKey });
        public static Button_Mackie_page filter_button = new Button_Mackie_page(ViewBlock.GlobalKey, new List<string>() { ViewBlock.GlobalKey, ViewBlock.VirtualInputKey, ViewBlock.InputsKey, ViewBlock.InstrumentsKey, ViewBlock.AuxsKey, ViewBlock.OutputsKey, ViewBlock.UserKey });
        public static VerticalFader vertical_fader = new VerticalFader(false);
        public static Fader_of_faders page_range = new Fader_of_faders(0, 0, 64);
        public static Fader_of_faders layer_range = new Fader_of_faders(0, 0, 64);
        public static Fader_of_faders bank_range = new Fader_of_faders(0, 0, 0);
        public static Fader_of_faders channel_range = new Fader_of_faders(0, 0, 0);
        public static bool shift_pressed = false;
        public static bool only_pages = false;
        public static bool only_faders = false;
        public static int strip_width = 0;
        public static Selsato_Mackie instance = new Selsato_Mackie();
    }

    class Mackie_protocol
    {
        public const byte MAIN_DEVICE = 20;
        public const byte XT_DEVICE = 21;
        public const byte LCD_COMMAND = 18;
        public const byte EXTRA_COMMAND = 99;
        public const byte CELL_WIDTH = 7;
        public const byte SECOND_ROW = 56;
        public const byte DISPLAY_LENGTH = 112;

        public static Fader display(byte position, bool second_row, PortInfo device = null)
        {
            byte offset = (byte)(position * CELL_WIDTH);
            offset = (byte)(offset + (second_row ? SECOND_ROW : 0));
            List<byte> data = device?.xt == true ? new List<byte>(xt_header) : new List<byte>(main_header);
            data.Add(LCD_COMMAND);
            data.Add(offset);
            Messenger message = new Messenger(data);
            message.port = device?.inputPort;
            Fader fader = new Fader(1, 100, message);
            fader.is_default = device == null;
            return fader;
        }

        public static Fader led(byte status, byte data, byte offset, PortInfo device = null)
        {
            Messenger message = new Messenger(status, (byte)(data + offset));
            message.port = device?.inputPort;
            Fader fader = new Fader(1, 3, message);
            fader.is_default = device == null;
            return fader;
        }

        public static Fader button(byte status, byte data, byte offset = 0, PortInfo device = null)
        {
            Messenger message = new Messenger(status, (byte)(data + offset));
            message.port = device?.inputPort;
            Fader fader = new Fader(1, 1, message);
            fader.is_default = device == null;
            return fader;
        }

        public static Fader fader(byte status, byte data, byte offset = 0, PortInfo device = null)
        {
            Messenger message = new Messenger((byte)(status + offset), data);
            message.port = device?.inputPort;
            Fader fader = new Fader(1, 0, message);
            fader.is_default = device == null;
            return fader;
        }

        public static Fader fader_of(byte status, byte data)
        {
            return fader(status, data, 0, null);
        }

        public static Fader meter(byte status, byte channel = 0, PortInfo device = null)
        {
            Messenger message = new Messenger(status, (byte)(channel * 16));
            message.port = device?.inputPort;
            Fader fader = new Fader(1, 101, message);
            fader.is_default = device == null;
            return fader;
        }

        public static Fader meter_peak(byte status, byte channel = 0, PortInfo device = null)
        {
            Messenger message = new Messenger(status, (byte)(channel * 16));
            message.port = device?.inputPort;
            Fader fader = new Fader(1, 102, message);
            fader.is_default = device == null;
            return fader;
        }

        public static readonly byte[] manufacturer = { 0, 0, 102 };
        public static readonly List<byte> main_header = new List<byte>() { 240, manufacturer[0], manufacturer[1], manufacturer[2], MAIN_DEVICE };
        public static readonly List<byte> xt_header = new List<byte>() { 240, manufacturer[0], manufacturer[1], manufacturer[2], XT_DEVICE };

        public class Label
        {
            public static string makePage(string text)
            {
                text = text ?? StringTable.String246();
                if (text.Length > CELL_WIDTH)
                {
                    text = Short_names.shorten(text);
                }
                if (text.Length > CELL_WIDTH)
                {
                    text = Short_names.abbreviate(text);
                }
                float padding = (CELL_WIDTH - text.Length) / 2;
                padding = padding > 0f ? padding : 0f;
                int width = text.Length + (int)padding;
                text = text.PadLeft(width, ' ');
                text = text.PadRight(CELL_WIDTH, ' ');
                if (text.Length > CELL_WIDTH)
                {
                    text = text.Substring(0, CELL_WIDTH);
                }
                return text;
            }

            public static Messenger gainFader(Messenger message, string text)
            {
                return changeTo(message, makePage(text));
            }

            public static Messenger changeTo(Messenger message, string text)
            {
                if (text == null || message.bytes == null)
                {
                    return null;
                }
                List<byte> data = new List<byte>(message.bytes);
                for (int index = 0; index < text.Length; index++)
                {
                    char character = text[index];
                    data.Add((byte)character);
                }
                data.Add((byte)247);
                return new Messenger(data);
            }
        }
    }
}
