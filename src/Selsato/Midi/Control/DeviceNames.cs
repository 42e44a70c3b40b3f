using StringTable = App.Resources.StringTable;

namespace Selsato.Midi.Control
{
    /// <summary>
    /// Tells the kinds of surface apart by the name of their input port.
    /// </summary>
    public static class DeviceNames
    {
        public static bool matches(string name)
        {
            string lower = name.ToLowerInvariant();
            return lower.Contains(StringTable.String210()) || lower.Contains(StringTable.String211());
        }

        public static bool matchesAlternate(string name)
        {
            return name.ToLowerInvariant().Contains(StringTable.String212());
        }
    }
}
