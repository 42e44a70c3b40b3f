using System.Collections.Generic;

namespace cc
{
    /// <summary>
    /// State that controls write and the blocks read: a number, a text and a switch.
    /// </summary>
    public class Value_Mackie
    {
        public int? value;
        public string state;
        public bool on;
    }

    public class Fader_of_faders : Value_Mackie
    {
        public int min;
        public int max;

        public Fader_of_faders(int value, int min, int max)
        {
            this.value = value;
            this.min = min;
            this.max = max;
        }
    }

    public class Button_Mackie_page : Value_Mackie
    {
        public List<string> states;

        public Button_Mackie_page(string state, List<string> states)
        {
            this.state = state;
            this.states = states;
        }
    }

    public class VerticalFader : Value_Mackie
    {
        public VerticalFader(bool on)
        {
            this.on = on;
        }
    }
}
