using System.Linq;
using StringTable = App.Resources.StringTable;

namespace cc
{
    /// <summary>
    /// Makes names fit a display cell.
    /// </summary>
    public static class Short_names
    {
        public static string shorten(string text)
        {
            return text.Replace(StringTable.String16(), StringTable.String17()).Replace(" ", "");
        }

        public static string abbreviate(string text)
        {
            if (text.Length == 0) return text;
            string dropped = StringTable.String15();
            return text[0] + new string(text.Skip(1).Where(c => !dropped.Contains(c)).ToArray());
        }
    }
}
