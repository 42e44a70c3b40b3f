using System.Collections.Generic;
using System.Linq;
using Selsato.Midi.Control;
using 곘;

namespace cc
{
    /// <summary>
    /// A part of the surface made of blocks.
    /// </summary>
    public abstract class Mackie_part
    {
        public abstract List<MidiBlock> blocks();

        /// <summary>
        /// Registers every block's controls and updates the blocks.
        /// </summary>
        public void activate(bool refresh)
        {
            foreach (MidiBlock block in blocks())
            {
                foreach (Button_Mackie control in block.CreateControls())
                {
                    Selsato_Mackie.instance.Add(control);
                }
                block.Update(refresh);
            }
        }
    }

    /// <summary>
    /// The eight channel strips of one device; the device's index places them in the bank.
    /// </summary>
    public class StripGroup_Mackie : Mackie_part
    {
        public List<ChannelBlock> strips = new List<ChannelBlock>();

        public StripGroup_Mackie(PortInfo device, int index)
        {
            for (int channel = 0; channel < 8; channel++)
            {
                strips.Add(new ChannelBlock(device, channel, index * 8));
            }
        }

        public override List<MidiBlock> blocks()
        {
            return strips.Cast<MidiBlock>().ToList();
        }

        public void refresh()
        {
            foreach (ChannelBlock strip in strips)
            {
                strip.UpdateRecValue();
            }
        }
    }
}
