using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using Newtonsoft.Json;
using Selsato_Midi_Control;
using StringTable = App.Resources.StringTable;

namespace 곘
{
    /// <summary>
    /// Holds every file path the app uses, all built once under DataFolder when the type is first
    /// touched, plus the JSON load and save helpers. Load and save failures are logged and
    /// swallowed rather than thrown.
    /// </summary>
    internal class FileStore
    {
        /// <summary>
        /// DataFolder must stay above the path fields because static initializers run in textual
        /// order, and GetPathInDataFolder reads DataFolder.
        /// </summary>
        public static string DataFolder = GetDataFolder();
        public static string LogFilePath = GetPathInDataFolder(StringTable.곬());
        public static string StoreFilePath = GetPathInDataFolder(StringTable.곗());
        public static string PreferencesFilePath = GetPathInDataFolder(StringTable.괋());
        public static string ActiveStoreFilePath = GetPathInDataFolder(StringTable.괏());

        public const int FirstIndex = 0;
        public const int DefaultIndex = 0;
        public const string AppName = "Selsato Midi Control";
        public const string DefaultFileName = "default.fo";
        public const string ExtraFileName = "extra.fox";
        public const string LogFileName = "log.txt";
        public const string PreferencesFileName = "preferences.fop";
        public const string NewTag = "[NEW]";

        static TextWriterTraceListener traceListener;

        public static string GetDataFolder()
        {
            string path = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string file = path + StringTable.괞();
            return file;
        }

        public static string GetFileName(string path)
        {
            string file = Path.GetFileName(path);
            return file;
        }

        /// <summary>
        /// Writes an empty store only when the whole data folder is missing. An existing folder
        /// that lacks the store file is left alone.
        /// </summary>
        public static void EnsureDefaultStore()
        {
            if (!Directory.Exists(DataFolder))
            {
                SaveDeviceStore(new Dictionary<string, 곮>(), StoreFilePath);
            }
        }

        public static void EnsureDataFolder()
        {
            if (!Directory.Exists(DataFolder)) Directory.CreateDirectory(DataFolder);
        }

        /// <summary>
        /// Creates the folder and a placeholder file before SaveJson overwrites it. A failure here
        /// is only logged, so SaveJson still attempts its own write.
        /// </summary>
        static void EnsureFile(string path)
        {
            try
            {
                if(!File.Exists(path))
                {
                    EnsureDataFolder();
                    File.WriteAllText(path, StringTable.곽());
                }
            }
            catch (Exception exc)
            {
                곗.곘(StringTable.곚(), StringTable.괶(), exc);
            }
        }

        public static bool FileExists(string path)
        {
            return File.Exists(path);
        }

        public static string GetActiveStorePath()
        {
            return ActiveStoreFilePath;
        }

        public static string GetPathInDataFolder(string name)
        {
            string file = DataFolder + StringTable.곲() + name;
            return file;
        }

        /// <summary>
        /// A null path means StoreFilePath. Returns null when the file is missing, the JSON cannot
        /// be read or is the literal null, or 곗괊 is negative.
        /// </summary>
        public static 곞 LoadDeviceStore(string path)
        {
            try
            {
                if (path == null) path = StoreFilePath;
                if (!File.Exists(path)) return null;

                string json = File.ReadAllText(path);
                곞 preferences = JsonConvert.DeserializeObject<곞>(json);

                // The throw lands in the catch below, so a negative 곗괊 gives the caller null, just
                // as a missing file does.
                if (preferences != null && preferences.곗괊 < 0) throw new Exception(StringTable.고());

                return preferences;
            }
            catch (Exception exc)
            {
                곗.곘(StringTable.곚(), StringTable.굂(), exc);
            }
            return null;
        }

        /// <summary>
        /// Returns null when the file is missing or cannot be parsed, so callers must handle null.
        /// </summary>
        public static Preferences LoadPreferences()
        {
            try
            {
                if (!File.Exists(PreferencesFilePath)) return null;

                string json = File.ReadAllText(PreferencesFilePath);
                Preferences preferences = JsonConvert.DeserializeObject<Preferences>(json);

                return preferences;
            }
            catch (Exception exc)
            {
                곗.곘(StringTable.곚(), StringTable.굂(), exc);
            }
            return null;
        }

        public static void SaveJson(object value, string path)
        {
            try
            {
                // Serializing first means a value that cannot be serialized never causes a file to
                // be created.
                string json = JsonConvert.SerializeObject(value, Formatting.Indented);
                EnsureFile(path);
                File.WriteAllText(path, json);
            }
            catch (Exception exc)
            {
                곗.곘(StringTable.곚(), StringTable.굂(), exc);
            }
        }

        public static void SavePreferences(Preferences preferences)
        {
            SaveJson(preferences, PreferencesFilePath);
        }

        public static void SaveDeviceStore(Dictionary<string, 곮> devices, string path)
        {
            SaveJson(new 곞(devices), path);
        }

        /// <summary>
        /// Writes to ActiveStoreFilePath, not StoreFilePath.
        /// </summary>
        public static void SaveDeviceStore(Dictionary<string, 곮> devices)
        {
            SaveDeviceStore(devices, ActiveStoreFilePath);
        }

        /// <summary>
        /// Any read failure returns a fallback string from the table instead of throwing.
        /// </summary>
        public static string ReadTemplate()
        {
            try
            {
                string json = File.ReadAllText(StringTable.곷());
                return json;
            }
            catch (Exception exc)
            {
                곗.곘(StringTable.곚(), StringTable.괮(), exc);
            }
            return StringTable.굌();
        }

        /// <summary>
        /// Does nothing unless preference 곮 is set. The previous log is deleted, so each session
        /// starts with a fresh file.
        /// </summary>
        public static void StartLogging()
        {
            if (!Preferences.shared.곮) return;
            if (File.Exists(LogFilePath)) File.Delete(LogFilePath);
            EnsureDataFolder();
            // The listener is registered before the header lines so they land in the file, and
            // AutoFlush writes each line without an explicit flush.
            traceListener = new TextWriterTraceListener(LogFilePath);
            Trace.Listeners.Add(traceListener);
            Trace.AutoFlush = true;
            곗.곘(StringTable.곚(), StringTable.굊(), DateTime.Today.ToString(StringTable.골()));
            곗.곘(StringTable.곚(), StringTable.굊(), StringTable.곿() + 곗.괝());
            곗.곘(StringTable.곚(), StringTable.굊(), StringTable.곫() + 곗.곘());
            곗.곘(StringTable.곚(), StringTable.굊(), StringTable.굆() + 굊.굌곷.괕());
            곗.곘(StringTable.곚(), StringTable.굊(), StringTable.굈() + 굊.굌곷.괄());
        }

        /// <summary>
        /// Expects StartLogging to have created traceListener.
        /// </summary>
        public static void StopLogging()
        {
            EnsureDataFolder();
            Trace.Listeners.Remove(traceListener);
            traceListener.Close();
        }

        /// <summary>
        /// Returns bare file names, not full paths. The list is empty when the folder is missing or
        /// enumeration fails.
        /// </summary>
        public static List<string> ListStoreFiles()
        {
            List<string> files = new List<string>();
            try
            {
                DirectoryInfo di = new DirectoryInfo(DataFolder);
                FileInfo[] filesInfo = di.GetFiles(StringTable.곖());
                foreach (FileInfo fileInfo in filesInfo)
                {
                    files.Add(fileInfo.Name);
                }
            }
            catch (Exception exc)
            {
                곗.곘(StringTable.곚(), StringTable.굀(), exc);
            }
            return files;
        }
    }
}
