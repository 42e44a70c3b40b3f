using Selsato_Midi_Control;
using Windows.Devices.Midi;
using Xunit;
using 곘;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void MainLoadsPreferencesMakesTheDefaultStoreAndWatchesDevices()
        {
            TestApp.Start();

            Assert.NotNull(Preferences.shared);
            Assert.True(FileStore.FileExists(FileStore.StoreFilePath));
            var device = TestApp.Plug("Start Surface");
            Assert.Same(device, Preferences.shared.bridge(device.inputPort.id));
            Assert.True(device.inputPort.areSame(device.outputPort));
        }
    }
}
