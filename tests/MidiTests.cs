using System.Collections.Generic;
using System.Linq;
using cc;
using Selsato_Midi_Control;
using Selsato_Midi_Control.Views;
using Windows.Devices.Midi;
using Windows.Services.Store;
using Xunit;
using 곘;

namespace Tests
{
    public class MidiTests
    {
        public MidiTests()
        {
            TestApp.Start();
        }

        [Fact]
        public void DevicesArePairedOpenedAndSavedAndClosedWhenTheyGo()
        {
            var device = TestApp.Plug("Pair One");
            string id = device.inputPort.id;

            Assert.Same(device.inputPort, Preferences.shared.inputPort(id));
            Assert.Same(device.outputPort, Preferences.shared.outputPort(device.outputPort.id));
            Assert.True(device.inputPort.areSame(device.outputPort));
            Assert.True(device.available && device.connected && device.outputPort.available && device.outputPort.connected);
            Assert.NotNull(FileStore.LoadPreferences().bridge(id).outputPort);
            Assert.NotSame(device, TestApp.Plug("Pair Two"));

            VirtualMidi.Remove("Pair One");
            TestApp.Settle();
            Assert.False(device.inputPort.available || device.inputPort.connected);
            Assert.False(device.outputPort.available || device.outputPort.connected);
            Assert.Same(device, Preferences.shared.bridge(id));

            // A device that comes back is marked usable again, also while it is switched off.
            device.enabled = false;
            VirtualMidi.Add("Pair One");
            TestApp.Settle();
            Assert.True(device.available && device.connected);
        }

        [Fact]
        public void SettingsTakeEffectOnTheQueueAreSavedAndRefreshTheDevice()
        {
            var first = TestApp.Plug("Settings One");
            var second = TestApp.Plug("Settings Two");
            PreferencesViewController.shared = new PreferencesViewController();
            try
            {
                first.enabled = false;
                TestApp.Settle();
                Assert.False(first.inputPort.available || first.outputPort.available);
                Assert.False(FileStore.LoadPreferences().bridge(first.inputPort.id).enabled);
                Assert.Contains(first, PreferencesViewController.shared.devices);

                first.enabled = true;
                TestApp.Settle();
                Assert.True(first.inputPort.available && first.outputPort.available);

                // Mackie devices are numbered after the highest order, and a new order swaps.
                first.mode = 1;
                TestApp.Settle();
                second.mode = 1;
                TestApp.Settle();
                Assert.Equal(1, FileStore.LoadPreferences().bridge(second.inputPort.id).mode);
                int firstOrder = first.order.Value;
                Assert.Equal(firstOrder + 1, second.order);
                first.order = firstOrder + 1;
                TestApp.Settle();
                Assert.Equal(firstOrder + 1, first.order);
                Assert.Equal(firstOrder, second.order);
            }
            finally
            {
                first.mode = 0;
                second.mode = 0;
                TestApp.Settle();
                PreferencesViewController.shared = null;
            }
        }

        [Fact]
        public void IncomingMessagesAreQueuedByKeyAndFlushedToTheMode()
        {
            StoreContext.SetPaidForTest(true);
            var level = new Button_Mackie("incoming", "level", null, new Value_Mackie(), false, null, null);
            var toggle = new Button_Mackie("incoming", "toggle", null, new Value_Mackie(), false, null, null);
            TestApp.Mapped("Incoming One", new Dictionary<string, Fader>
            {
                { level.key, new Fader(1, 3, new Messenger(0xB0, 0x10)) },
                { toggle.key, new Fader(1, 1, new Messenger(0x90, 0x20)) }
            }, level, toggle);

            VirtualMidi.Receive("Incoming One", 0xB0, 0x10, 5);
            TestApp.Settle();
            Assert.Equal(5, level.source.value);

            // Two presses with one key between flushes: the later replaces the earlier.
            TestApp.Held(() =>
            {
                VirtualMidi.Receive("Incoming One", 0x90, 0x20, 127);
                VirtualMidi.Receive("Incoming One", 0x90, 0x20, 127);
            });
            Assert.True(toggle.source.on);

            // The same key and timestamp: the later goes out at once, and the queued one after.
            var at = System.TimeSpan.FromSeconds(1);
            TestApp.Held(() =>
            {
                VirtualMidi.Receive("Incoming One", at, 0x90, 0x20, 127);
                VirtualMidi.Receive("Incoming One", at, 0x90, 0x20, 127);
            });
            Assert.True(toggle.source.on);
        }

        [Fact]
        public void SendTurnsMessagesIntoMidiOnTheOutputOnlyWhenLicensed()
        {
            var device = TestApp.Plug("Out One");
            string id = device.inputPort.id;
            var messages = new List<List<byte>>
            {
                new List<byte> { 0xB1, 7, 100 },
                new List<byte> { 0x92, 60, 127 },
                new List<byte> { 0xE3, 0, 64 },
                new List<byte> { 0xD0, 0x15 },
                new List<byte> { 0xF0, 0, 0, 0x66, 0x14, 0x12, 0, 0x41, 0xF7 }
            };

            StoreContext.SetPaidForTest(false);
            VirtualMidi.ClearSent("Out One");
            MidiBridge.shared.Send(id, new Messenger(messages[0]));
            Assert.Empty(VirtualMidi.Sent("Out One"));

            StoreContext.SetPaidForTest(true);
            foreach (var message in messages) MidiBridge.shared.Send(id, new Messenger(message));
            Assert.Equal(messages, VirtualMidi.Sent("Out One").Select(bytes => bytes.ToList()));
        }
    }
}
