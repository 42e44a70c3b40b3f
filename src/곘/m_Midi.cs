using System.Collections.Generic;
using cc;
using StringTable = App.Resources.StringTable;
using 곮 = cc.Fader;
using 곥 = cc.Button_Mackie;
using 괛 = cc.Value_Mackie;
using 곖 = cc.Touch_Button_Mackie;
using 곯 = cc.Page_Mackie;
using 곔 = cc.Mackie_part;
using 괕 = Selsato.Midi.Control.PortInfo;
using 굃 = cc.Mackie_protocol;
using 괮 = cc.Selsato_Mackie;

using System;

namespace 곘
{
    #region Blocks
    //---------------------------------------------------------------------
    // Block_M1
    //---------------------------------------------------------------------
    public class ChannelBlock : MidiBlock
    {
        public const string ChannelKey="channel";
        public const string SelectKey="select";
        public const string SelectSectionKey="selectSection";
        public const string NameKey="name";
        public const string TitleKey="title";

        // MIDI Definitions
        public int Channel;
        public int Offset;
        public 곮 TitleOut;
        public 곮 NameOut;
        public 곮 VPot;
        public 곮 VPotButton;
        public 곮 RecButton;
        public 곮 SoloButton;
        public 곮 MuteButton;
        public 곮 SelectButton;
        public 곮 Fader;
        public 곮 FaderTouch;
        public 곮 MeterOut;
        public 곮 MeterIn;

        public 곥 SelectControl;
        public 곥 RecControl;

        // Public variables
        public 곥 TitleControl;
        public 곥 SectionControl;

        public 곖 TouchControl;

        public 괛 SectionSource=new 괛();

        //---------------------------------------------------------------------
        // Block_M1
        //---------------------------------------------------------------------
        public ChannelBlock(괕 device,
                  int channel,
                  int offset)
        {
            Channel = channel;
            Offset = offset;
            // Position within the bank. The select and record controls take it as their last
            // argument.
            int position=channel+Offset;

            //MIDI
            TitleOut=굃.display((byte)channel,false,device);
            NameOut=굃.display((byte)channel,true,device);
            // Hardware endpoints for this strip; every one of them takes the channel number, so
            // each instance talks to one physical strip.
            VPot=굃.led(0xB0,0x10,(byte)channel,device);
            VPotButton=굃.button(0x90,0x20,(byte)channel,device);
            RecButton=굃.button(0x90,0x00,(byte)channel,device);
            SoloButton=굃.button(0x90,0x08,(byte)channel,device);
            MuteButton=굃.button(0x90,0x10,(byte)channel,device);
            SelectButton=굃.button(0x90,0x18,(byte)channel,device);
            Fader=굃.fader(0xE0, 0, (byte)channel,device);
            FaderTouch=굃.button(0x90,0x68,(byte)channel,device);
            
            // The meter has one outbound and one inbound endpoint, both with status 0xD0.
            MeterOut=굃.meter(0xD0,(byte)channel,device);
            MeterIn=굃.meter_peak(0xD0,(byte)channel,device);

            // The offset goes into the format, so blocks with different offsets get different
            // titles for the same channel number.
            string title=string.Format(StringTable.String213(),Selsato_Mackie.type_name,StringTable.String215(),offset,ChannelBlock.ChannelKey);

            TitleControl=new 곥(string.Format(StringTable.String217(),title,channel),ChannelBlock.NameKey,ChannelBlock.NameKey,new 괛(),false,null,null,true,true);
            SelectControl=new 곥(Selsato_Mackie.type_name,ChannelBlock.SelectKey,null,괮.page_range,false,null,position);
            RecControl=new 곥(Selsato_Mackie.type_name,ChannelBlock.SelectSectionKey,null,괮.layer_range,false,null,position);
            SectionControl=new 곥(string.Format(StringTable.String217(),title,channel),ChannelBlock.TitleKey,null,SectionSource,false,null,null,true,true);

            // Built from the raw channel and offset. The touch control's title and value sources
            // are set on every Update.
            TouchControl=new 곖(channel,offset);
        }

        //---------------------------------------------------------------------
        // Update_Rec_Value
        //---------------------------------------------------------------------
        public void UpdateRecValue()
        {
            // Unlike Update, an unset bank offset is not treated as zero: the record control
            // receives null, so it has no strip position until a bank offset exists.
            int position=Channel+Offset;
            int? bankOffset=괮.channel_range.value;
            int? value;
            if(!bankOffset.HasValue) {
                value=null;
            } else {
                value=position+bankOffset.GetValueOrDefault();
            }
            
            RecControl.value = value;
        }

        //---------------------------------------------------------------------
        // Create_Controls
        //---------------------------------------------------------------------
        public override List<곥> CreateControls()
        {
            return new List<곥>{
                SelectControl,
                 RecControl,
                 TitleControl,
                 TouchControl,
                 SectionControl};
        }
        //---------------------------------------------------------------------
        // Update_Widget
        //---------------------------------------------------------------------
        public override void Update(bool force)
        {
            // Index of the mixer strip this hardware strip shows: channel plus block offset plus
            // the current bank offset; an unset bank offset counts as zero here. Example: channel
            // 3, offset 8, bank 16 gives strip 27.
            int index = Channel+Offset+괮.channel_range.value.GetValueOrDefault();
            // Computed from a second bank offset; nothing below reads it.
            int secondaryIndex = Channel+Offset+괮.bank_range.value.GetValueOrDefault();

            곯 track;
            track=괮.instance.page_at(index);

            곥 nameControl=track?.get_button(StringTable.String196());
            곥 primaryControl=null;
            곥 selectControl=null;
            곥 titleSource=null;
            곥 valueSource=null;
            string sectionText=null;

            string section;
            string currentSection=괮.mode_button.state;
            section=currentSection;

            // The current section decides which track controls feed the knob, fader and name line,
            // and whether the title shows the track or the section label.
            if(section==AssignBlock.TrackKey) {
                primaryControl=track?.get_button(StringTable.String196());

                selectControl=track?.get_button(StringTable.String225());

                titleSource=TitleControl;
                valueSource=track?.get_button(StringTable.String196());
            } else if(section==AssignBlock.PansKey) {
                primaryControl=track?.get_button(StringTable.String203());

                selectControl=track?.get_button(StringTable.String200());

                titleSource=TitleControl;
            } else if(section==AssignBlock.PreampKey) {
                titleSource=SectionControl;
                // Only strips 0 to 2, after channel, offset and bank are added, get a control in
                // this section; any other index leaves the primary control and label null.
                switch(index) {
                    case 0:
                    primaryControl=괮.current_page?.get_button(StringTable.String226());
                    sectionText=StringTable.String226();
                    break;
                    case 1:
                    primaryControl=괮.current_page?.get_button(StringTable.String227());
                    sectionText=StringTable.String227();
                    break;
                    case 2:
                    primaryControl=괮.current_page?.get_button(StringTable.String228());
                    sectionText=StringTable.String228();
                    break;
                }
            } else {
                primaryControl=null;
            }

            // Every section except the first leaves valueSource unset, so the name line and the
            // touch value fall back to the primary control.
            valueSource=valueSource ?? primaryControl;

            // The touch control is loaded with its title and value sources before FaderTouch is
            // sent, so a touch reports the sources of the current section and not those of the
            // last update.
            TouchControl.title_source=titleSource;
            TouchControl.value_source=valueSource;
            this.Send(FaderTouch,TouchControl,force);

            //-------------------
            // Title in/out
            //-------------------
            if(괮.shift_pressed&&!괮.vertical_fader.on) {
                titleSource=TitleControl;
                valueSource=track?.get_button(StringTable.String196());
            }

            //-------------------
            // Title & Name
            //-------------------
            this.Send(TitleOut,titleSource,false);
            this.Send(NameOut,valueSource,false);

            // When 곝괫 is set, the knob and fader swap roles: the knob drives the control chosen by
            // 곗괢 and the fader drives the section's primary control.
            if(괮.vertical_fader.on) {
                this.Send(VPot,nameControl,force);
                this.Send(Fader,primaryControl,force);
            } else {
                this.Send(VPot,primaryControl,force);
                this.Send(Fader,nameControl,force);
            }

            // The knob press uses the section's select control and falls back to the primary
            // control when the section sets none.
            this.Send(VPotButton,selectControl??primaryControl,force);
            this.Send(MeterOut,track?.get_button(StringTable.String184()),force);
            this.Send(SelectButton,SelectControl,force);
            this.Send(RecButton,RecControl,force);
            this.Send(SoloButton,track?.get_button(StringTable.String229()),force);
            this.Send(MuteButton,track?.get_button(StringTable.String230()),force);

            // Null when the index has no track, so the title control is cleared for an empty
            // strip.
            string trackName=track!=null?track.get_name().Replace(StringTable.String231(),StringTable.String4()):null;

            TitleControl.set_value(trackName,false);

            // The section label is written only when this strip's title line shows the section
            // control. A label chosen in the switch wins over the primary control's text.
            if(ReferenceEquals(titleSource,SectionControl)) {
                sectionText=sectionText??primaryControl?.get_label();
                SectionControl.set_value(sectionText,false);
            }
        }
    }
    #endregion Blheeks

    #region Global
    //---------------------------------------------------------------------
    // Block_Class_Global
    //---------------------------------------------------------------------
    internal class GlobalBlock : 곔
    {
        // Initialize Controls
        public MasterFaderBlock Master=new MasterFaderBlock();
        public AssignBlock Assign=new AssignBlock();
        public ViewBlock View=new ViewBlock();
        public FlipBlock Flip=new FlipBlock();
        public TransportBlock Transport=new TransportBlock();
        public ShiftBlock Shift=new ShiftBlock();

        /// <summary>
        /// The blocks in the order they are listed; Master comes first and Shift last.
        /// </summary>
        public override List<MidiBlock> blocks()
        {
            return new List<MidiBlock>{(MidiBlock)Master,
                                (MidiBlock)Assign,
                                (MidiBlock)View,
                                (MidiBlock)Flip,
                                (MidiBlock)Transport,
                                (MidiBlock)Shift};
        }
    }
    #endregion Global

    #region Controls
    //---------------------------------------------------------------------
    // Block_Class_Controls
    //---------------------------------------------------------------------
    public class MasterFaderBlock : MidiBlock
    {
        private 곮 Fader;
        private 곮 FaderTouch;

        public MasterFaderBlock()
        {
            this.Fader=굃.fader(0xE8,0,0,null);
            this.FaderTouch=굃.button(0x90,0x70,0,null);
        }

        public override void Update(bool force)
        {
            // The master fader follows the 곗괢 control of the track returned by 괤(), or gets null
            // when there is none.
            this.Send(Fader,괮.instance.selected_layer()?.get_button(StringTable.String196()),force);
        }
    }
    //---------------------------------------------------------------------
    // Block_Class_Assign_Buttons
    //---------------------------------------------------------------------
    internal class AssignBlock : MidiBlock
    {
        public const string AssignKey="assign";
        public const string VPotPageKey="vPotPage";
        public const string TrackKey="track";
        public const string SendsKey="sends";
        public const string PansKey="pans";
        public const string PluginsKey="plugins";
        public const string PreampKey="preamp";
        public const string GainsKey="gains";
        /// <summary>
        /// Same string as PansKey, so the two keys cannot be told apart.
        /// </summary>
        public const string PansAltKey="pans";

        private 곮 PanGainButton;
        private 곮 SendButton;
        private 곮 PluginsButton;
        private 곮 EqButton;
        private 곮 DynamicsButton;
        private 곮 InputsButton;
        private 곮 GainButton;
        private 곮 PanButton;
        private 곮 SkipBackButton;

        public 곥 Section1Control;
        public 곥 Section2Control;
        public 곥 Section3Control;
        public 곥 Section4Control;
        public 곥 Section5Control;
        public 곥 Section6Control;

        public AssignBlock()
        {
            this.PanGainButton=굃.button(0x90,0x28,0,null);
            this.SendButton=굃.button(0x90,0x29,0,null);
            this.PluginsButton=굃.button(0x90,0x2A,0,null);
            this.DynamicsButton=굃.button(0x90,0x2C,0,null);
            this.InputsButton=굃.button(0x90,0x2D,0,null);
            this.EqButton=굃.button(0x90,0x2B,0,null);
            this.PanButton=굃.button(0x90,0x4B,0,null);
            this.GainButton=굃.button(0x90,0x49,0,null);
            this.SkipBackButton=굃.button(0x90,0x4A,0,null);
            
            // All six section controls share one source, 괮.mode_button, and differ only in the section
            // value each one stands for. The channel strips read the current section from the same
            // source.
            this.Section1Control=new 곥(Selsato_Mackie.type_name,AssignBlock.AssignKey,null,괮.mode_button,false,null,AssignBlock.TrackKey);
            this.Section2Control=new 곥(Selsato_Mackie.type_name,AssignBlock.AssignKey,null,괮.mode_button,false,null,AssignBlock.SendsKey);
            this.Section3Control=new 곥(Selsato_Mackie.type_name,AssignBlock.AssignKey,null,괮.mode_button,false,null,AssignBlock.PansKey);
            this.Section4Control=new 곥(Selsato_Mackie.type_name,AssignBlock.AssignKey,null,괮.mode_button,false,null,AssignBlock.PluginsKey);
            this.Section5Control=new 곥(Selsato_Mackie.type_name,AssignBlock.AssignKey,null,괮.mode_button,false,null,AssignBlock.PreampKey);
            this.Section6Control=new 곥(Selsato_Mackie.type_name,AssignBlock.AssignKey,null,괮.mode_button,false,null,AssignBlock.GainsKey);
        }

        public override List<곥> CreateControls()
        {
            return new List<곥>{Section1Control,
                                 Section2Control,
                                 Section3Control,
                                 Section4Control,
                                 Section5Control,
                                 Section6Control};
        }

        public override void Update(bool force)
        {
            // When 굌괢 is set, the older button layout is used and only sections 1 and 3 are bound;
            // otherwise sections 1, 3 and 5 go to the newer buttons. Sections 2, 4 and 6 are never
            // sent from here.
            if(괮.only_faders) {
                // Legacy Buttons
                this.Send(GainButton,Section1Control,force);
                this.Send(PanButton,Section3Control,force);
            } else {
                // New Buttons
                this.Send(PanGainButton,Section1Control,force);
                this.Send(PluginsButton,Section3Control,force);
                this.Send(DynamicsButton,Section5Control,force);
            }
        }
    }
    //---------------------------------------------------------------------
    // Block_Class_Flip_Button
    //---------------------------------------------------------------------
    public class FlipBlock : MidiBlock
    {
        public const string FlipKey="flip";

        public 곮 BankLeftButton;
        public 곮 BankRightButton;
        public 곮 ChannelLeftButton;
        public 곮 ChannelRightButton;
        public 곮 FlipButton;
        public 곮 AltFlipButton;

        private 곥 FlipControl;

        public FlipBlock()
        {
            this.BankLeftButton=굃.button(0x90,0x2E,0,null);
            this.BankRightButton=굃.button(0x90,0x2F,0,null);
            this.ChannelLeftButton=굃.button(0x90,0x30,0,null);
            this.ChannelRightButton=굃.button(0x90,0x31,0,null);
            this.FlipButton=굃.button(0x90,0x32,0,null);
            this.AltFlipButton=굃.button(0x90,0x48,0,null);

            this.FlipControl=new 곥(Selsato_Mackie.type_name,FlipBlock.FlipKey,null,괮.vertical_fader,false,null,null);
        }

        public override List<곥> CreateControls()
        {
            return new List<곥>{FlipControl};
        }

        public override void Update(bool force)
        {
            // Navigation buttons are sent with no control, so they are driven by the send itself
            // rather than by a mixer value.
            this.Send(this.BankLeftButton,null,force);
            this.Send(this.BankRightButton,null,force);
            this.Send(this.ChannelLeftButton,null,force);
            this.Send(this.ChannelRightButton,null,force);
            this.Send(this.FlipButton,FlipControl,force);

            // When 굌괿 is set, the alternate flip button mirrors the same flip control as the main
            // one.
            if(괮.only_pages) {
                this.Send(this.AltFlipButton,FlipControl,force);
            }
        }
    }
    //---------------------------------------------------------------------
    // Block_Class_View_Buttons
    //---------------------------------------------------------------------
    public class ViewBlock : MidiBlock
    {
        public const string ViewKey="view";
        public const string GlobalKey="global";
        public const string VirtualInputKey="virtual input";
        public const string InputsKey="inputs";
        public const string InstrumentsKey="instruments";
        public const string AuxsKey="auxs";
        public const string OutputsKey="outputs";
        public const string UserKey="user";

        private 곮 GlobalButton;
        private 곮 MidiTracksButton;
        private 곮 InputsButton;
        private 곮 AudioTracksButton;
        private 곮 InstrumentsButton;
        private 곮 AuxButton;
        private 곮 BussesButton;
        private 곮 OutputsButton;
        private 곮 UserButton;
        private 곮 AltInstrumentsButton;
        private 곮 AltAuxButton;
        private 곮 AltOutputsButton;

        private 곥 GlobalControl;
        private 곥 MidiTracksControl;
        private 곥 InputsControl;
        private 곥 InstrumentsControl;
        private 곥 AuxControl;
        private 곥 OutputsControl;
        private 곥 UserControl;
        
        public ViewBlock()
        {
            this.GlobalButton=굃.button(0x90,0x33,0,null);
            this.MidiTracksButton=굃.button(0x90,0x3E,0,null);
            this.InputsButton=굃.button(0x90,0x3F,0,null);
            this.AudioTracksButton=굃.button(0x90,0x40,0,null);
            this.InstrumentsButton=굃.button(0x90,0x41,0,null);
            this.AltInstrumentsButton=굃.button(0x90,0x4C,0,null);
            this.AuxButton=굃.button(0x90,0x42,0,null);
            this.BussesButton=굃.button(0x90,0x43,0,null);
            this.AltAuxButton=굃.button(0x90,0x50,0,null);
            this.OutputsButton=굃.button(0x90,0x44,0,null);
            this.AltOutputsButton=굃.button(0x90,0x51,0,null);
            this.UserButton=굃.button(0x90,0x45,0,null);
            
            // All view controls share the source 괮.filter_button and differ only in the view value each one
            // stands for.
            this.GlobalControl=new 곥(Selsato_Mackie.type_name,ViewBlock.ViewKey,null,괮.filter_button,false,null,ViewBlock.GlobalKey);
            this.MidiTracksControl=new 곥(Selsato_Mackie.type_name,ViewBlock.ViewKey,null,괮.filter_button,false,null,ViewBlock.VirtualInputKey);
            this.InputsControl=new 곥(Selsato_Mackie.type_name,ViewBlock.ViewKey,null,괮.filter_button,false,null,ViewBlock.InputsKey);
            this.InstrumentsControl=new 곥(Selsato_Mackie.type_name,ViewBlock.ViewKey,null,괮.filter_button,false,null,ViewBlock.InstrumentsKey);
            this.AuxControl=new 곥(Selsato_Mackie.type_name,ViewBlock.ViewKey,null,괮.filter_button,false,null,ViewBlock.AuxsKey);
            this.OutputsControl=new 곥(Selsato_Mackie.type_name,ViewBlock.ViewKey,null,괮.filter_button,false,null,ViewBlock.OutputsKey);
            this.UserControl=new 곥(Selsato_Mackie.type_name,ViewBlock.ViewKey,null,괮.filter_button,false,null,ViewBlock.UserKey);
        }

        public override List<곥> CreateControls()
        {
            return new List<곥>{GlobalControl,
                                 InputsControl,
                                 MidiTracksControl,
                                 AuxControl,
                                 InstrumentsControl,
                                 OutputsControl,
                                 UserControl};
        }

        public override void Update(bool force)
        {
            // The Global button is sent only when 굌괢 is off; it shares note 0x33 with
            // LegacySwitchButton in TransportBlock, which is sent only when 굌괢 is on.
            if(!괮.only_faders) {
                this.Send(GlobalButton,GlobalControl,force);
            }

            this.Send(MidiTracksButton,MidiTracksControl,force);
            this.Send(InputsButton,InputsControl,force);
            this.Send(InstrumentsButton,InstrumentsControl,force);
            this.Send(OutputsButton,OutputsControl,force);

            // Aux is sent only on the alternate button, so it reaches the surface only when 굌괿 is
            // set.
            if(괮.only_pages) {
                this.Send(AltInstrumentsButton,InstrumentsControl,force);
                this.Send(AltAuxButton,AuxControl,force);
                this.Send(AltOutputsButton,OutputsControl,force);
            }
        }
    }
    //---------------------------------------------------------------------
    // Block_Class_Transport
    //---------------------------------------------------------------------
    public class TransportBlock : MidiBlock
    {
        public 곮 CursorLeftButton;
        public 곮 CursorRightButton;
        public 곮 CursorUpButton;
        public 곮 CursorDownButton;
        public 곮 RewindButton;
        public 곮 ForwardButton;
        public 곮 JogWheel;
        public 곮 StopButton;
        public 곮 PlayButton;
        public 곮 RecordButton;
        public 곮 SwitchButton;
        public 곮 ScrubButton;
        public 곮 AltSwitchButton;
        public 곮 LegacySwitchButton;
        public 곮 ClickButton;

        public TransportBlock()
        {
            this.CursorUpButton=굃.button(0x90,0x60,0,null);
            this.CursorDownButton=굃.button(0x90,0x61,0,null);
            this.CursorLeftButton=굃.button(0x90,0x62,0,null);
            this.CursorRightButton=굃.button(0x90,0x63,0,null);
            this.JogWheel=굃.fader_of(0xB0,0x3C);
            this.RewindButton=굃.button(0x90,0x5B,0,null);
            this.ForwardButton=굃.button(0x90,0x5C,0,null);
            this.StopButton=굃.button(0x90,0x5D,0,null);
            this.PlayButton=굃.button(0x90,0x5E,0,null);
            this.RecordButton=굃.button(0x90,0x5F,0,null);
            this.SwitchButton=굃.button(0x90,0x64,0,null);
            this.ScrubButton=굃.button(0x90,0x65,0,null);
            this.ClickButton=굃.button(0x90,0x59,0,null);
            this.AltSwitchButton=굃.button(0x90,0x47,0,null);
            // Uses note 0x33, the same as ViewBlock's Global button.
            this.LegacySwitchButton=굃.button(0x90,0x33,0,null);
        }

        public override void Update(bool force)
        {
            this.Send(CursorUpButton,null,force);
            this.Send(CursorDownButton,null,force);
            this.Send(CursorLeftButton,null,force);
            this.Send(CursorRightButton,null,force);
            this.Send(JogWheel,null,force);

            // The record button is bound to the 곗괟 control of the track returned by 괤(), the same
            // key the channel strip mute uses.
            this.Send(RecordButton,괮.instance.selected_layer()?.get_button(StringTable.String230()),force);

            곥 switchControl=괮.instance.selected_layer()?.get_button(StringTable.String245());

            // Only one switch button is driven. 굌괢 takes precedence over 굌괿, and the default
            // button is used when neither is set.
            if(괮.only_faders) {
                this.Send(LegacySwitchButton,switchControl,force);
            } else if(괮.only_pages) {
                this.Send(AltSwitchButton,switchControl,force);
            } else {
                this.Send(SwitchButton,switchControl,force);
            }
        }
    }
    //---------------------------------------------------------------------
    // Block_Class_Shift_Button
    //---------------------------------------------------------------------
    public class ShiftBlock : MidiBlock
    {
        public 곮 ShiftButton;
        public 곮 AltShiftButton;

        public ShiftBlock()
        {
            this.ShiftButton=굃.button(0x90,0x34,0,null);
            this.AltShiftButton=굃.button(0x90,0x35,0,null);
        }

        public override void Update(bool force)
        {
            // THIS IS NOT IN USE
        }
    }
    public abstract class MidiBlock
    {
        #region Update()
        //---------------------------------------------------------------------
        // CLASS MidiBlock METHOD Update
        //---------------------------------------------------------------------
        public abstract void Update(bool force);
        #endregion Update()

        #region CreateControls()
        //---------------------------------------------------------------------
        // METHOD CreateControls
        //---------------------------------------------------------------------
        public virtual List<곥> CreateControls()
        {
            return new List<곥>();
        }
        #endregion CreateControls()

        #region Send()
        //---------------------------------------------------------------------
        // METHOD Send
        //---------------------------------------------------------------------
        public void Send(곮 message,곥 control,bool force)
        {
            괮.instance.assign(message,control,force);
        }
        #endregion Send()
    }
    #endregion Class
}
