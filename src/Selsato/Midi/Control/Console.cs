using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Selsato.Midi.Control
{
    /// <summary>
    /// The program's log. Every line goes through Trace, so the listener that FileStore.StartLogging
    /// registers writes it to the log file.
    /// </summary>
    public static class Console
    {
        public enum tag { midi }
        public enum flag { info, debug }

        public static void primary(object source, object kind, object message)
        {
            write("", source, kind, message);
        }

        public static void error(object source, object kind, object message)
        {
            write("error ", source, kind, message);
        }

        public static void catchHex(tag source, flag kind, Exception exception)
        {
            error(source, kind, exception);
        }

        public static string version()
        {
            return typeof(Console).Assembly.GetName().Version?.ToString();
        }

        public static string os()
        {
            return RuntimeInformation.OSDescription;
        }

        static void write(string level, object source, object kind, object message)
        {
            Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + level + source + " " + kind + " " + message);
        }
    }
}
