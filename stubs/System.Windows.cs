// Stand-in for WPF's System.Windows.Visibility, which is not on Linux.
namespace System.Windows
{
    public enum Visibility
    {
        Visible,
        Hidden
    }
}
