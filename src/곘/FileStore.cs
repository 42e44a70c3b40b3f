/*
 * Resolves the app's files inside one per-user data folder, reads and writes its JSON files with
 * Newtonsoft.Json, runs trace logging to a log file, and lists the store files in that folder. A
 * device store is a dictionary of faders wrapped in a DeviceStore. Preferences live in a separate
 * file. Each load and save catches its own exceptions and reports them through Console.primary. On
 * failure a load returns null and a save writes nothing further, so callers check for null rather
 * than catching.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using Newtonsoft.Json;
using cc;
using Selsato_Midi_Control;
using StringTable = App.Resources.StringTable;
using Console = Selsato.Midi.Control.Console;

namespace 곘
{
    internal class FileStore
    {
        /// <summary>
        /// Static initializers run in textual order, so DataFolder must stay declared above the
        /// four paths below. Each path is combined with it once, when the type is first used, and
        /// the paths keep those values even if DataFolder is reassigned later.
        /// </summary>
        public static string DataFolder = GetDataFolder();
        public static string LogFilePath = GetPathInDataFolder(LogFileName);
        public static string StoreFilePath = GetPathInDataFolder(DefaultFileName);
        public static string PreferencesFilePath = GetPathInDataFolder(PreferencesFileName);
        public static string ActiveStoreFilePath = GetPathInDataFolder(ExtraFileName);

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
            // With DoNotVerify the Personal folder path comes back without checking that it
            // exists. The data folder is AppName inside it.
            string path = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify);
            return Path.Combine(path, AppName);
        }

        public static string GetFileName(string path)
        {
            return Path.GetFileName(path);
        }

        public static void EnsureDefaultStore()
        {
            // Only a missing folder triggers this. If the folder exists but default.fo has been
            // deleted, nothing is written. The save goes through SaveJson and EnsureFile, which
            // create the folder before the empty store is written.
            if (!Directory.Exists(DataFolder))
            {
                SaveDeviceStore(new Dictionary<string, Fader>(), StoreFilePath);
            }
        }

        public static void EnsureDataFolder()
        {
            if (!Directory.Exists(DataFolder)) Directory.CreateDirectory(DataFolder);
        }

        static void EnsureFile(string path)
        {
            try
            {
                // The placeholder text only makes sure the file exists. SaveJson overwrites it
                // right away, so the placeholder survives only if that second write fails. Errors
                // here are logged and swallowed, and the caller's own write then succeeds or fails
                // on its own.
                if(!File.Exists(path))
                {
                    EnsureDataFolder();
                    File.WriteAllText(path, StringTable.String70());
                }
            }
            catch (Exception exc)
            {
                Console.primary(StringTable.String71(), StringTable.String72(), exc);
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
            return Path.Combine(DataFolder, name);
        }

        /// <summary>
        /// A null path means StoreFilePath. Returns null when the file is missing, the JSON cannot
        /// be read or is the literal null, or version is negative.
        /// </summary>
        public static DeviceStore LoadDeviceStore(string path)
        {
            try
            {
                // The null default reads default.fo, while the one-argument SaveDeviceStore writes
                // extra.fox.
                if (path == null) path = StoreFilePath;
                if (!File.Exists(path)) return null;

                string json = File.ReadAllText(path);
                DeviceStore store = JsonConvert.DeserializeObject<DeviceStore>(json);

                // The throw lands in the catch below, so a negative version gives the caller null,
                // just as a missing file does.
                if (store != null && store.version < 0) throw new Exception(StringTable.String73());

                return store;
            }
            catch (Exception exc)
            {
                Console.primary(StringTable.String71(), StringTable.String74(), exc);
            }
            return null;
        }

        public static Preferences LoadPreferences()
        {
            try
            {
                // A missing file returns null without logging. Unreadable or malformed JSON is
                // caught and logged below. The literal JSON null also yields null.
                if (!File.Exists(PreferencesFilePath)) return null;

                string json = File.ReadAllText(PreferencesFilePath);
                return JsonConvert.DeserializeObject<Preferences>(json);
            }
            catch (Exception exc)
            {
                Console.primary(StringTable.String71(), StringTable.String74(), exc);
            }
            return null;
        }

        public static void SaveJson(object value, string path)
        {
            try
            {
                // Serializing before touching the file means a value that fails to serialize
                // leaves the existing file as it was.
                string json = JsonConvert.SerializeObject(value, Formatting.Indented);
                EnsureFile(path);
                File.WriteAllText(path, json);
            }
            catch (Exception exc)
            {
                Console.primary(StringTable.String71(), StringTable.String74(), exc);
            }
        }

        public static void SavePreferences(Preferences preferences)
        {
            SaveJson(preferences, PreferencesFilePath);
        }

        public static void SaveDeviceStore(Dictionary<string, Fader> devices, string path)
        {
            SaveJson(new DeviceStore(devices), path);
        }

        public static void SaveDeviceStore(Dictionary<string, Fader> devices)
        {
            // Saves that give no path go to ActiveStoreFilePath rather than StoreFilePath.
            SaveDeviceStore(devices, ActiveStoreFilePath);
        }

        public static string ReadTemplate()
        {
            try
            {
                // On any read failure the text from String4 is returned instead, so callers get a
                // string rather than an exception.
                return File.ReadAllText(StringTable.String75());
            }
            catch (Exception exc)
            {
                Console.primary(StringTable.String71(), StringTable.String76(), exc);
            }
            return StringTable.String4();
        }

        /// <summary>
        /// Does nothing unless preference logging is set. The previous log is deleted, so each
        /// session starts with a fresh file.
        /// </summary>
        public static void StartLogging()
        {
            if (!Preferences.shared.logging) return;
            if (File.Exists(LogFilePath)) File.Delete(LogFilePath);
            EnsureDataFolder();
            // The listener is kept in traceListener so that StopLogging can detach it. AutoFlush
            // writes each trace line at once, so the file holds everything logged so far.
            traceListener = new TextWriterTraceListener(LogFilePath);
            Trace.Listeners.Add(traceListener);
            Trace.AutoFlush = true;
            // The header records the date, app version, OS, license state and trial days at the
            // start of each session.
            Console.primary(StringTable.String71(), StringTable.String77(), DateTime.Today.ToString(StringTable.String78()));
            Console.primary(StringTable.String71(), StringTable.String77(), StringTable.String79() + Console.version());
            Console.primary(StringTable.String71(), StringTable.String77(), StringTable.String80() + Console.os());
            Console.primary(StringTable.String71(), StringTable.String77(), StringTable.String81() + Licenser.shared.isLicensed());
            Console.primary(StringTable.String71(), StringTable.String77(), StringTable.String82() + Licenser.shared.trialDays());
        }

        public static void StopLogging()
        {
            EnsureDataFolder();
            // Expects traceListener to have been created by a StartLogging call that got past the
            // logging check. The listener is detached before it is closed, so no later trace line
            // is written to it.
            Trace.Listeners.Remove(traceListener);
            traceListener.Close();
        }

        public static List<string> ListStoreFiles()
        {
            List<string> files = new List<string>();
            try
            {
                DirectoryInfo di = new DirectoryInfo(DataFolder);
                // Only names matching the String83 pattern are collected, and they are bare file
                // names. To open one, combine it with GetPathInDataFolder. If the folder can't be
                // read, for example because it is missing, the list comes back empty.
                FileInfo[] filesInfo = di.GetFiles(StringTable.String83());
                foreach (FileInfo fileInfo in filesInfo)
                {
                    files.Add(fileInfo.Name);
                }
            }
            catch (Exception exc)
            {
                Console.primary(StringTable.String71(), StringTable.String84(), exc);
            }
            return files;
        }
    }
}
