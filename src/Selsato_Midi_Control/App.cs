using System.Threading;
using 곘;

namespace Selsato_Midi_Control
{
    /// <summary>
    /// The program: the shared dispatch queue, and the start that loads the preferences, makes the
    /// default store, starts the log and the MIDI bridge, and then runs until it is stopped.
    /// </summary>
    public class App
    {
        public static App shared;

        public DispatchQueue dispatchQueue = new DispatchQueue();

        public static void Main(string[] args)
        {
            shared = new App();
            Preferences.shared = FileStore.LoadPreferences() ?? new Preferences();
            FileStore.EnsureDefaultStore();
            FileStore.StartLogging();
            MidiBridge.shared.Start();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
