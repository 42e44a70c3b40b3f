using System.Collections.Generic;
using System.Linq;

namespace cc
{
    /// <summary>
    /// One channel strip of the mixer as the surfaces see it: its name, its controls and its
    /// layers (sub-strips). The mixer program that fills the pages is outside this code.
    /// </summary>
    public class Page_Mackie
    {
        public string name;
        public List<Button_Mackie> controls = new List<Button_Mackie>();
        public List<Layer_Mackie> layers = new List<Layer_Mackie>();

        public string get_name()
        {
            return name;
        }

        public Button_Mackie get_button(string key)
        {
            return controls.FirstOrDefault(control => control.name == key);
        }
    }

    public class FaderPage_Mackie : Page_Mackie
    {
        public Layer_Mackie layer;
    }

    public class Layer_Mackie : Page_Mackie
    {
        public bool fade;
        public bool other_fade;
        public bool wide;

        public bool isFade() => fade;
        public bool useOtherFade() => other_fade;
        public bool isWide() => wide;
    }
}
