using System;
using System.Collections.Generic;
using System.IO;
using cc;
using Selsato_Midi_Control;
using Xunit;
using 곘;
using Console = Selsato.Midi.Control.Console;
using StringTable = App.Resources.StringTable;

namespace Tests
{
    public class FileStoreTests
    {
        public FileStoreTests()
        {
            TestApp.Start();
        }

        [Fact]
        public void PreferencesComeBackAsSavedAndAMissingOrBrokenFileGivesNull()
        {
            var device = TestApp.Plug("Saved One");
            string id = device.inputPort.id;
            Preferences.shared.logging = true;
            try
            {
                FileStore.SavePreferences(Preferences.shared);
                var loaded = FileStore.LoadPreferences();
                Assert.True(loaded.logging);
                Assert.Same(loaded.inputPort(id), loaded.bridge(id).inputPort);
                Assert.Same(loaded.outputPort(device.outputPort.id), loaded.bridge(id).outputPort);

                File.WriteAllText(FileStore.PreferencesFilePath, "{ broken");
                Assert.Null(FileStore.LoadPreferences());
                File.Delete(FileStore.PreferencesFilePath);
                Assert.Null(FileStore.LoadPreferences());
            }
            finally
            {
                Preferences.shared.logging = false;
                Preferences.shared.Save();
            }
        }

        [Fact]
        public void PresetsComeBackAsSavedAndTheDefaultStoreIsMadeOnlyWithTheFolder()
        {
            var fader = new Fader(1, 3, new Messenger(0xB0, 0x07)) { key = "preset.level" };
            string path = Path.Combine(FileStore.DataFolder, "preset.fo");
            FileStore.SaveDeviceStore(new Dictionary<string, Fader> { { fader.key, fader } }, path);
            var store = FileStore.LoadDeviceStore(path);
            Assert.Equal(1, store.version);
            Assert.Equal(3, store.mappings[fader.key].type);
            Assert.Equal(fader.message.bytes, store.mappings[fader.key].message.bytes);

            FileStore.SaveJson(new DeviceStore { version = -1 }, path);
            Assert.Null(FileStore.LoadDeviceStore(path));
            FileStore.SaveDeviceStore(new Dictionary<string, Fader>());
            Assert.True(FileStore.FileExists(FileStore.ActiveStoreFilePath));

            Directory.Delete(FileStore.DataFolder, true);
            Assert.Empty(FileStore.ListStoreFiles());
            FileStore.EnsureDefaultStore();
            Assert.Empty(FileStore.LoadDeviceStore(null).mappings);
            Assert.Contains(FileStore.GetFileName(FileStore.StoreFilePath), FileStore.ListStoreFiles());
            File.Delete(FileStore.StoreFilePath);
            FileStore.EnsureDefaultStore();
            Assert.False(FileStore.FileExists(FileStore.StoreFilePath));
            FileStore.SaveDeviceStore(new Dictionary<string, Fader>(), FileStore.StoreFilePath);
            Preferences.shared.Save();
        }

        [Fact]
        public void TheLogIsWrittenOnlyWhileLoggingIsOn()
        {
            Preferences.shared.logging = true;
            try
            {
                File.WriteAllText(FileStore.LogFilePath, "old session");
                FileStore.StartLogging();
                Console.primary(Console.tag.midi, Console.flag.info, "logged line");
                FileStore.StopLogging();
                string log = File.ReadAllText(FileStore.LogFilePath);
                Assert.DoesNotContain("old session", log);
                Assert.Contains("logged line", log);
                Assert.Contains(DateTime.Today.ToString(StringTable.String78()), log);
                Assert.Contains(Console.version(), log);
                Assert.Contains(Console.os(), log);
                Assert.Contains(Licenser.shared.isLicensed().ToString(), log);
            }
            finally
            {
                Preferences.shared.logging = false;
            }
            File.Delete(FileStore.LogFilePath);
            FileStore.StartLogging();
            Console.primary(Console.tag.midi, Console.flag.info, "not logged");
            Assert.False(File.Exists(FileStore.LogFilePath));
        }

        [Fact]
        public void TheTemplateIsItsFileOrTheFallback()
        {
            string path = Path.GetFullPath(StringTable.String75());
            Assert.Equal(StringTable.String4(), FileStore.ReadTemplate());
            File.WriteAllText(path, "template");
            try
            {
                Assert.Equal("template", FileStore.ReadTemplate());
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
