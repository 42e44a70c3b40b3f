using System.Collections.Generic;
using System.Linq;
using Selsato.Midi.Control;

namespace Selsato_Midi_Control.Views
{
    /// <summary>
    /// The preferences screen's controller. The screen itself is WPF and is not part of this build,
    /// so shared stays null until a screen is opened.
    /// </summary>
    public class PreferencesViewController
    {
        public static PreferencesViewController shared;

        public List<PortInfo> devices = new List<PortInfo>();

        public void refresh()
        {
            devices = Preferences.shared.bridges.Values.ToList();
        }
    }
}
