using System.Collections.Generic;
using System.Linq;
using cc;
using Selsato.Midi.Control;
using Windows.Devices.Midi;
using Windows.Services.Store;
using Xunit;
using 곘;
using StringTable = App.Resources.StringTable;

namespace Tests
{
    public class MackieTests
    {
        const string Surface = "Mackie One";
        readonly List<Page_Mackie> tracks = new List<Page_Mackie>();

        /// <summary>
        /// Twenty tracks, each with a volume, mute, solo and meter control, and the surface in its
        /// first bank, section and view.
        /// </summary>
        public MackieTests()
        {
            TestApp.Start();
            Interface_Mackie.page_list.Clear();
            for (int index = 0; index < 20; index++)
            {
                var page = new Page_Mackie { name = "Track " + index };
                foreach (var name in new[] { StringTable.String196(), StringTable.String230(), StringTable.String229(), StringTable.String184() })
                {
                    page.controls.Add(new Button_Mackie("track " + index, name, null, new Value_Mackie { value = 10 + index }, false, null, null));
                }
                tracks.Add(page);
            }
            Interface_Mackie.page_list.AddRange(tracks);
            Selsato_Mackie.channel_range.value = 0;
            Selsato_Mackie.page_range.value = 0;
            Selsato_Mackie.layer_range.value = 0;
            Selsato_Mackie.mode_button.state = AssignBlock.PansKey;
            Selsato_Mackie.filter_button.state = ViewBlock.GlobalKey;
            Selsato_Mackie.vertical_fader.on = false;
        }

        PortInfo Activate(bool paid)
        {
            StoreContext.SetPaidForTest(paid);
            var device = TestApp.Device(Surface) ?? TestApp.Plug(Surface);
            device.mode = 0;
            TestApp.Settle();
            VirtualMidi.ClearSent(Surface);
            device.mode = 1;
            TestApp.Settle();
            return device;
        }

        static void Press(params byte[] bytes)
        {
            VirtualMidi.Receive(Surface, bytes);
            TestApp.Settle();
        }

        static bool Sent(params byte[] bytes)
        {
            return VirtualMidi.Sent(Surface).Any(sent => sent.SequenceEqual(bytes));
        }

        static byte[] Cell(int strip, bool lower, string text)
        {
            return Mackie_protocol.Label.gainFader(Mackie_protocol.display((byte)strip, lower, null).message, text).bytes.ToArray();
        }

        [Fact]
        public void ActivationGivesEachDeviceEightStripsAndSendsTheState()
        {
            Activate(false);
            Assert.Empty(Selsato_Mackie.instance.strips());
            Assert.Empty(VirtualMidi.Sent(Surface));

            var device = Activate(true);
            var strips = Selsato_Mackie.instance.strips();
            Assert.Equal(Enumerable.Range(0, 8), strips.Select(strip => strip.Channel + strip.Offset));
            Assert.True(Sent(Cell(7, false, "Track 7")));
            Assert.True(Sent(0xE7, 0, 17));
            Assert.True(Sent(0x90, 0x2A, 127));
            Assert.True(Sent(0x90, 0x33, 127));

            var second = TestApp.Plug("Mackie Two");
            try
            {
                second.mode = 1;
                TestApp.Settle();
                Assert.Equal(Enumerable.Range(0, 16), Selsato_Mackie.instance.strips().Select(strip => strip.Channel + strip.Offset));
                Assert.Contains(Cell(0, false, "Track 8"), VirtualMidi.Sent("Mackie Two"));
            }
            finally
            {
                second.mode = 0;
                TestApp.Settle();
            }
        }

        [Fact]
        public void BanksChannelsJogAndCursorsNavigate()
        {
            Activate(true);
            Press(0x90, 0x2F, 127);
            Assert.Equal(8, Selsato_Mackie.channel_range.value);
            Assert.True(Sent(Cell(0, false, "Track 8")));
            Press(0x90, 0x2F, 0);
            Assert.Equal(8, Selsato_Mackie.channel_range.value);
            Press(0x90, 0x2F, 127);
            Press(0x90, 0x2F, 127);
            Assert.Equal(19, Selsato_Mackie.channel_range.value);
            Press(0x90, 0x2E, 127);
            Press(0x90, 0x30, 127);
            Assert.Equal(10, Selsato_Mackie.channel_range.value);
            Press(0x90, 0x31, 127);
            Press(0xB0, 0x3C, 65);
            Press(0xB0, 0x3C, 65);
            Assert.Equal(9, Selsato_Mackie.channel_range.value);
            Press(0xB0, 0x3C, 1);
            Assert.Equal(10, Selsato_Mackie.channel_range.value);

            Press(0x90, 0x63, 127);
            Assert.Same(tracks[1], Selsato_Mackie.current_page);
            Press(0x90, 0x62, 127);
            Press(0x90, 0x62, 127);
            Assert.Same(tracks[0], Selsato_Mackie.current_page);
            Press(0x90, 0x60, 127);
            Assert.Equal(1, Selsato_Mackie.layer_range.value);
        }

        [Fact]
        public void AssignButtonsChooseTheSectionViewsFilterLayersAndFlipSwaps()
        {
            var others = new Layer_Mackie { other_fade = true };
            var plain = new Layer_Mackie();
            tracks[0].layers.AddRange(new[] { others, plain });
            Activate(true);
            Assert.Same(others, Selsato_Mackie.current_layer);

            Press(0x90, 0x28, 127);
            Assert.Equal(AssignBlock.TrackKey, Selsato_Mackie.mode_button.state);
            Assert.True(Sent(0x90, 0x28, 127));
            Press(0x90, 0x28, 127);
            Assert.Equal(AssignBlock.SendsKey, Selsato_Mackie.mode_button.state);

            Press(0x90, 0x3F, 127);
            Assert.Equal(ViewBlock.InputsKey, Selsato_Mackie.filter_button.state);
            Assert.True(Sent(0x90, 0x3F, 127));
            Assert.Same(plain, Selsato_Mackie.current_layer);

            VirtualMidi.ClearSent(Surface);
            Press(0x90, 0x32, 127);
            Assert.True(Selsato_Mackie.vertical_fader.on);
            Assert.True(Sent(0xB0, 0x10, 10));
        }

        [Fact]
        public void StripsAndGlobalControlsSendTheMixerState()
        {
            var master = new Layer_Mackie();
            foreach (var name in new[] { StringTable.String196(), StringTable.String230(), StringTable.String245() })
            {
                master.controls.Add(new Button_Mackie("master", name, null, new Value_Mackie { value = 99, on = true }, false, null, null));
            }
            var first = new FaderPage_Mackie { name = "Track 0" + StringTable.String231(), layer = master };
            first.layers.Add(master);
            first.controls.AddRange(tracks[0].controls);
            first.controls.Add(new Button_Mackie("track 0", StringTable.String203(), null, new Value_Mackie { value = 64 }, false, null, null));
            first.get_button(StringTable.String230()).source.on = true;
            Interface_Mackie.page_list[0] = first;

            Activate(true);
            Assert.True(Sent(Cell(0, false, "Track 0")));
            Assert.True(Sent(0xF0, 0, 0, 0x66, 0x14, 0x12, 56, 32, 32, 54, 52, 32, 32, 32, 0xF7));
            Assert.True(Sent(0x90, 0x10, 127));
            Assert.True(Sent(0x90, 0x11, 0));
            Assert.True(Sent(0xD0, 0x11));
            Assert.True(Sent(0xE8, 0, 99));
            Assert.True(Sent(0x90, 0x5F, 127));
            Assert.True(Sent(0x90, 0x64, 127));

            Press(0x90, 0x2F, 127);
            Press(0x90, 0x2F, 127);
            Press(0x90, 0x2F, 127);
            Assert.True(Sent(Cell(1, false, null)));
        }

        [Fact]
        public void AFaderMoveChangesItsTrackAndComesBack()
        {
            Activate(true);
            VirtualMidi.ClearSent(Surface);
            Press(0xE2, 0, 0x40);
            Assert.Equal(0x40, tracks[2].get_button(StringTable.String196()).source.value);
            Assert.True(Sent(0xE2, 0, 0x40));
        }
    }
}
