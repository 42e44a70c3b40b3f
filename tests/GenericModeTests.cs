using System.Collections.Generic;
using System.Linq;
using cc;
using Windows.Devices.Midi;
using Windows.Services.Store;
using Xunit;

namespace Tests
{
    public class GenericModeTests
    {
        public GenericModeTests()
        {
            TestApp.Start();
        }

        [Fact]
        public void PresetMappingsDriveControlsAndSendTheirStateBack()
        {
            StoreContext.SetPaidForTest(true);
            var level = new Button_Mackie("generic", "level", null, new Value_Mackie { value = 30 }, false, null, null);
            TestApp.Mapped("Generic One", new Dictionary<string, Fader>
            {
                { level.key, new Fader(1, 3, new Messenger(0xB0, 0x07)) }
            }, level);
            Assert.Contains(new byte[] { 0xB0, 0x07, 30 }, VirtualMidi.Sent("Generic One"));

            VirtualMidi.ClearSent("Generic One");
            VirtualMidi.Receive("Generic One", 0xB0, 0x07, 100);
            TestApp.Settle();
            Assert.Equal(100, level.source.value);
            Assert.Equal(new[] { new byte[] { 0xB0, 0x07, 100 } }, VirtualMidi.Sent("Generic One"));

            StoreContext.SetPaidForTest(false);
            VirtualMidi.ClearSent("Generic One");
            VirtualMidi.Receive("Generic One", 0xB0, 0x07, 10);
            TestApp.Settle();
            Assert.Empty(VirtualMidi.Sent("Generic One"));
        }
    }
}
