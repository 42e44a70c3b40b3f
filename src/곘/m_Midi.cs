/*
 * Binds the control surface's MIDI messages to application controls. Each block builds its message
 * descriptors (Fader values from Mackie_protocol) in its constructor. CreateControls hands out the
 * Button_Mackie controls a block owns, and Update(force) picks which control each message follows
 * and passes every pair through MidiBlock.Send to Selsato_Mackie.instance.assign. ChannelBlock
 * drives one strip and picks knob, fader, displays and buttons from the section in
 * Selsato_Mackie.mode_button, the bank offset in channel_range and the flip state in
 * vertical_fader. GlobalBlock groups the six non-strip blocks, and only_faders and only_pages
 * choose which physical button variant is driven.
 */
using System.Collections.Generic;
using cc;
using Selsato.Midi.Control;
using StringTable = App.Resources.StringTable;

using System;

namespace 곘
{
    #region Blocks
    //---------------------------------------------------------------------
    // Block_M1
    //---------------------------------------------------------------------
    public class ChannelBlock : MidiBlock
    {
        /// <summary>
        /// NameKey is given twice to TitleControl, TitleKey to SectionControl, SelectKey to
        /// SelectControl and SelectSectionKey to RecControl; ChannelKey only goes into the title
        /// text built in the constructor.
        /// </summary>
        public const string ChannelKey="channel";
        public const string SelectKey="select";
        public const string SelectSectionKey="selectSection";
        public const string NameKey="name";
        public const string TitleKey="title";

        // MIDI Definitions
        public int Channel;
        /// <summary>
        /// Channel + Offset is the strip's position. Only Channel goes to the protocol messages,
        /// while Offset also shifts which track index the strip reads in Update.
        /// </summary>
        public int Offset;
        /// <summary>
        /// Message descriptors for one strip, all built in the constructor for this Channel and
        /// device; Update only chooses which control each one is sent with.
        /// </summary>
        public Fader TitleOut;
        public Fader NameOut;
        public Fader VPot;
        public Fader VPotButton;
        public Fader RecButton;
        public Fader SoloButton;
        public Fader MuteButton;
        public Fader SelectButton;
        public Fader Fader;
        public Fader FaderTouch;
        public Fader MeterOut;
        public Fader MeterIn;

        /// <summary>
        /// Both get the strip position as their last constructor argument, and RecControl's value
        /// is overwritten later by UpdateRecValue.
        /// </summary>
        public Button_Mackie SelectControl;
        public Button_Mackie RecControl;

        // Public variables
        public Button_Mackie TitleControl;
        /// <summary>
        /// Shows a section name in the preamp section; its text is kept in SectionSource.
        /// </summary>
        public Button_Mackie SectionControl;

        /// <summary>
        /// Its title_source and value_source are reassigned on every Update, so it always reflects
        /// the section chosen in the last call.
        /// </summary>
        public Touch_Button_Mackie TouchControl;

        /// <summary>
        /// The value holder handed to SectionControl; Update writes section names into it through
        /// SectionControl.set_value.
        /// </summary>
        public Value_Mackie SectionSource=new Value_Mackie();

        //---------------------------------------------------------------------
        // Block_M1
        //---------------------------------------------------------------------
        public ChannelBlock(PortInfo device,
                  int channel,
                  int offset)
        {
            Channel = channel;
            Offset = offset;
            // Example: channel 3 with offset 8 gives position 11, which SelectControl and
            // RecControl receive below.
            int position=channel+Offset;

            //MIDI
            TitleOut=Mackie_protocol.display((byte)channel,false,device);
            // Title and name displays share channel and device and differ only in the boolean
            // argument.
            NameOut=Mackie_protocol.display((byte)channel,true,device);
            // As MIDI status bytes, 0x90, 0xB0, 0xE0 and 0xD0 are note-on, control-change,
            // pitch-bend and channel-pressure; each strip reuses the same second byte and varies
            // only the channel.
            VPot=Mackie_protocol.led(0xB0,0x10,(byte)channel,device);
            VPotButton=Mackie_protocol.button(0x90,0x20,(byte)channel,device);
            RecButton=Mackie_protocol.button(0x90,0x00,(byte)channel,device);
            SoloButton=Mackie_protocol.button(0x90,0x08,(byte)channel,device);
            MuteButton=Mackie_protocol.button(0x90,0x10,(byte)channel,device);
            SelectButton=Mackie_protocol.button(0x90,0x18,(byte)channel,device);
            // Strip faders use status 0xE0 with this strip's channel, whereas MasterFaderBlock
            // uses 0xE8.
            Fader=Mackie_protocol.fader(0xE0, 0, (byte)channel,device);
            FaderTouch=Mackie_protocol.button(0x90,0x68,(byte)channel,device);
            
            // MeterOut and MeterIn share status and channel and differ only in meter versus
            // meter_peak.
            MeterOut=Mackie_protocol.meter(0xD0,(byte)channel,device);
            MeterIn=Mackie_protocol.meter_peak(0xD0,(byte)channel,device);

            // The title combines type_name, String215(), the offset and ChannelKey through the
            // String213() format. String217() then appends the channel to it for both TitleControl
            // and SectionControl.
            string title=string.Format(StringTable.String213(),Selsato_Mackie.type_name,StringTable.String215(),offset,ChannelBlock.ChannelKey);

            // TitleControl gets its own fresh Value_Mackie; Update later stores the current track
            // name in it.
            TitleControl=new Button_Mackie(string.Format(StringTable.String217(),title,channel),ChannelBlock.NameKey,ChannelBlock.NameKey,new Value_Mackie(),false,null,null,true,true);
            // SelectControl is paired with page_range and RecControl with layer_range, both keyed
            // to the position computed above.
            SelectControl=new Button_Mackie(Selsato_Mackie.type_name,ChannelBlock.SelectKey,null,Selsato_Mackie.page_range,false,null,position);
            RecControl=new Button_Mackie(Selsato_Mackie.type_name,ChannelBlock.SelectSectionKey,null,Selsato_Mackie.layer_range,false,null,position);
            SectionControl=new Button_Mackie(string.Format(StringTable.String217(),title,channel),ChannelBlock.TitleKey,null,SectionSource,false,null,null,true,true);

            // Built from channel and offset separately, not from the combined position.
            TouchControl=new Touch_Button_Mackie(channel,offset);
        }

        //---------------------------------------------------------------------
        // Update_Rec_Value
        //---------------------------------------------------------------------
        public void UpdateRecValue()
        {
            // Example: Channel 3, Offset 8 and a bank offset of 16 give 27.
            int position=Channel+Offset;
            int? bankOffset=Selsato_Mackie.channel_range.value;
            int? value;
            // With no bank offset RecControl gets null rather than the bare position; Update, by
            // contrast, treats a missing offset as 0.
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
        public override List<Button_Mackie> CreateControls()
        {
            // TouchControl sits in a List<Button_Mackie>, so Touch_Button_Mackie converts to
            // Button_Mackie; the list is rebuilt on each call but holds the same five objects.
            return new List<Button_Mackie>{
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
            // Absolute track index: strip position plus bank offset, with a null offset taken as
            // 0. Example: channel 2, offset 0, bank 8 gives index 10.
            int index = Channel+Offset+Selsato_Mackie.channel_range.value.GetValueOrDefault();

            // track may be null, and every lookup on it below uses ?., so with no track those
            // controls stay null and the messages are sent with null.
            Page_Mackie track=Selsato_Mackie.instance.page_at(index);

            // Looked up in every section; it ends up on the fader, or on the knob when the layout
            // is flipped.
            Button_Mackie nameControl=track?.get_button(StringTable.String196());
            Button_Mackie primaryControl=null;
            Button_Mackie selectControl=null;
            Button_Mackie titleSource=null;
            Button_Mackie valueSource=null;
            string sectionText=null;

            // The state is compared by string value against the AssignBlock keys. Only TrackKey,
            // PansKey and PreampKey have branches; any other state falls to the final else.
            string section=Selsato_Mackie.mode_button.state;

            if(section==AssignBlock.TrackKey) {
                // Looked up with the same key as nameControl, and also used as the name-display
                // value just below.
                primaryControl=track?.get_button(StringTable.String196());

                selectControl=track?.get_button(StringTable.String225());

                titleSource=TitleControl;
                valueSource=track?.get_button(StringTable.String196());
            } else if(section==AssignBlock.PansKey) {
                // valueSource stays null here, so the name display falls back to this primary
                // control at the null-coalescing step further down.
                primaryControl=track?.get_button(StringTable.String203());

                selectControl=track?.get_button(StringTable.String200());

                titleSource=TitleControl;
            } else if(section==AssignBlock.PreampKey) {
                // index is absolute (bank offset included) and the controls come from
                // current_page, not from track. Only indexes 0, 1 and 2 get a control and a
                // section name; any other index leaves both null.
                titleSource=SectionControl;
                switch(index) {
                    case 0:
                    primaryControl=Selsato_Mackie.current_page?.get_button(StringTable.String226());
                    sectionText=StringTable.String226();
                    break;
                    case 1:
                    primaryControl=Selsato_Mackie.current_page?.get_button(StringTable.String227());
                    sectionText=StringTable.String227();
                    break;
                    case 2:
                    primaryControl=Selsato_Mackie.current_page?.get_button(StringTable.String228());
                    sectionText=StringTable.String228();
                    break;
                }
            } else {
                // Any other section leaves primary, select, title and value sources null, so both
                // displays, the knob and the knob button are sent with null while the fader still
                // follows nameControl.
                primaryControl=null;
            }

            // Example: in the pans section valueSource is null, so the name display shows the
            // String203() control.
            valueSource=valueSource ?? primaryControl;

            // Touch sources are set before the shift override below, so the touch binding keeps
            // the section's own displays even while shift is held.
            TouchControl.title_source=titleSource;
            TouchControl.value_source=valueSource;
            this.Send(FaderTouch,TouchControl,force);

            //-------------------
            // Title in/out
            //-------------------
            if(Selsato_Mackie.shift_pressed&&!Selsato_Mackie.vertical_fader.on) {
                titleSource=TitleControl;
                valueSource=track?.get_button(StringTable.String196());
            }

            //-------------------
            // Title & Name
            //-------------------
            this.Send(TitleOut,titleSource,false);
            this.Send(NameOut,valueSource,false);

            // When vertical_fader is on, the knob and fader swap roles: the knob drives the control
            // chosen by String196() and the fader drives the section's primary control.
            if(Selsato_Mackie.vertical_fader.on) {
                this.Send(VPot,nameControl,force);
                this.Send(Fader,primaryControl,force);
            } else {
                this.Send(VPot,primaryControl,force);
                this.Send(Fader,nameControl,force);
            }

            // The knob push uses the section's select control when one was found, otherwise the
            // primary control.
            this.Send(VPotButton,selectControl??primaryControl,force);
            // Meter and the solo and mute buttons below come from the track's own controls and
            // follow whatever track is at index.
            this.Send(MeterOut,track?.get_button(StringTable.String184()),force);
            // Select and rec buttons are bound to this strip's own controls, not to controls of
            // the track.
            this.Send(SelectButton,SelectControl,force);
            this.Send(RecButton,RecControl,force);
            this.Send(SoloButton,track?.get_button(StringTable.String229()),force);
            this.Send(MuteButton,track?.get_button(StringTable.String230()),force);

            // Every occurrence of String231() in the track name is replaced with String4();
            // trackName is null when there is no track.
            string trackName=track!=null?track.get_name().Replace(StringTable.String231(),StringTable.String4()):null;

            // TitleControl is written after its title was sent above; it is the title source in
            // the track and pans sections and under the shift override.
            TitleControl.set_value(trackName,false);

            // True only in the preamp section when the shift override did not replace the title
            // source.
            if(ReferenceEquals(titleSource,SectionControl)) {
                // Prefers the name chosen in the switch and otherwise the primary control's label;
                // an index past 2 leaves both null, so the section text is cleared.
                sectionText=sectionText??primaryControl?.get_label();
                SectionControl.set_value(sectionText,false);
            }
        }
    }
    #endregion Blocks

    #region Global
    //---------------------------------------------------------------------
    // Block_Class_Global
    //---------------------------------------------------------------------
    internal class GlobalBlock : Mackie_part
    {
        // Initialize Controls
        public MasterFaderBlock Master=new MasterFaderBlock();
        /// <summary>
        /// Each of the six blocks is constructed once together with GlobalBlock, so their
        /// constructors read the Selsato_Mackie members they use at that moment.
        /// </summary>
        public AssignBlock Assign=new AssignBlock();
        public ViewBlock View=new ViewBlock();
        public FlipBlock Flip=new FlipBlock();
        public TransportBlock Transport=new TransportBlock();
        public ShiftBlock Shift=new ShiftBlock();

        /// <summary>
        /// A new list on every call, holding the same six block instances in a fixed order.
        /// </summary>
        public override List<MidiBlock> blocks()
        {
            return new List<MidiBlock>{Master,
                                Assign,
                                View,
                                Flip,
                                Transport,
                                Shift};
        }
    }
    #endregion Global

    #region Controls
    //---------------------------------------------------------------------
    // Block_Class_Controls
    //---------------------------------------------------------------------
    public class MasterFaderBlock : MidiBlock
    {
        /// <summary>
        /// Master fader message and its touch button, built once in the constructor.
        /// </summary>
        private Fader Fader;
        private Fader FaderTouch;

        /// <summary>
        /// Channel 0 and a null device, unlike the strips, which get a PortInfo from their caller.
        /// </summary>
        public MasterFaderBlock()
        {
            this.Fader=Mackie_protocol.fader(0xE8,0,0,null);
            this.FaderTouch=Mackie_protocol.button(0x90,0x70,0,null);
        }

        public override void Update(bool force)
        {
            // The master fader follows the String196() control of the track returned by
            // selected_layer(), or gets null when there is none.
            this.Send(Fader,Selsato_Mackie.instance.selected_layer()?.get_button(StringTable.String196()),force);
        }
    }
    //---------------------------------------------------------------------
    // Block_Class_Assign_Buttons
    //---------------------------------------------------------------------
    internal class AssignBlock : MidiBlock
    {
        /// <summary>
        /// TrackKey, PansKey and PreampKey are the states ChannelBlock.Update tests
        /// mode_button.state against to pick a strip layout.
        /// </summary>
        public const string AssignKey="assign";
        public const string VPotPageKey="vPotPage";
        public const string TrackKey="track";
        public const string SendsKey="sends";
        public const string PansKey="pans";
        public const string PluginsKey="plugins";
        public const string PreampKey="preamp";
        public const string GainsKey="gains";
        public const string PansAltKey="pans";

        /// <summary>
        /// Button messages on status 0x90 and channel 0 with no device; Update sends only some of
        /// them.
        /// </summary>
        private Fader PanGainButton;
        private Fader SendButton;
        private Fader PluginsButton;
        private Fader EqButton;
        private Fader DynamicsButton;
        private Fader InputsButton;
        private Fader GainButton;
        private Fader PanButton;
        private Fader SkipBackButton;

        public Button_Mackie Section1Control;
        public Button_Mackie Section2Control;
        public Button_Mackie Section3Control;
        public Button_Mackie Section4Control;
        public Button_Mackie Section5Control;
        public Button_Mackie Section6Control;

        /// <summary>
        /// Selsato_Mackie.mode_button is read here, during construction, and handed to each of the
        /// six section controls.
        /// </summary>
        public AssignBlock()
        {
            this.PanGainButton=Mackie_protocol.button(0x90,0x28,0,null);
            this.SendButton=Mackie_protocol.button(0x90,0x29,0,null);
            this.PluginsButton=Mackie_protocol.button(0x90,0x2A,0,null);
            this.DynamicsButton=Mackie_protocol.button(0x90,0x2C,0,null);
            this.InputsButton=Mackie_protocol.button(0x90,0x2D,0,null);
            this.EqButton=Mackie_protocol.button(0x90,0x2B,0,null);
            this.PanButton=Mackie_protocol.button(0x90,0x4B,0,null);
            this.GainButton=Mackie_protocol.button(0x90,0x49,0,null);
            this.SkipBackButton=Mackie_protocol.button(0x90,0x4A,0,null);
            
            // All six section controls share one source, Selsato_Mackie.mode_button, and differ only in the section
            // value each one stands for. The channel strips read the current section from the same
            // source.
            this.Section1Control=new Button_Mackie(Selsato_Mackie.type_name,AssignBlock.AssignKey,null,Selsato_Mackie.mode_button,false,null,AssignBlock.TrackKey);
            this.Section2Control=new Button_Mackie(Selsato_Mackie.type_name,AssignBlock.AssignKey,null,Selsato_Mackie.mode_button,false,null,AssignBlock.SendsKey);
            this.Section3Control=new Button_Mackie(Selsato_Mackie.type_name,AssignBlock.AssignKey,null,Selsato_Mackie.mode_button,false,null,AssignBlock.PansKey);
            this.Section4Control=new Button_Mackie(Selsato_Mackie.type_name,AssignBlock.AssignKey,null,Selsato_Mackie.mode_button,false,null,AssignBlock.PluginsKey);
            this.Section5Control=new Button_Mackie(Selsato_Mackie.type_name,AssignBlock.AssignKey,null,Selsato_Mackie.mode_button,false,null,AssignBlock.PreampKey);
            this.Section6Control=new Button_Mackie(Selsato_Mackie.type_name,AssignBlock.AssignKey,null,Selsato_Mackie.mode_button,false,null,AssignBlock.GainsKey);
        }

        /// <summary>
        /// All six section controls are returned, including those this block's Update never sends.
        /// </summary>
        public override List<Button_Mackie> CreateControls()
        {
            return new List<Button_Mackie>{Section1Control,
                                 Section2Control,
                                 Section3Control,
                                 Section4Control,
                                 Section5Control,
                                 Section6Control};
        }

        public override void Update(bool force)
        {
            // When only_faders is set, the older button layout is used and only sections 1 and 3 are
            // bound; otherwise sections 1, 3 and 5 go to the newer buttons. Sections 2, 4 and 6 are
            // never sent from here.
            if(Selsato_Mackie.only_faders) {
                // Legacy Buttons
                this.Send(GainButton,Section1Control,force);
                this.Send(PanButton,Section3Control,force);
            } else {
                // New Buttons
                this.Send(PanGainButton,Section1Control,force);
                // Section5Control carries PreampKey, the value that selects the preamp branch of
                // ChannelBlock.Update; it is bound only in this branch.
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
        /// <summary>
        /// Key for FlipControl.
        /// </summary>
        public const string FlipKey="flip";

        /// <summary>
        /// Bank and channel navigation buttons plus two flip buttons, all on status 0x90 and
        /// channel 0.
        /// </summary>
        public Fader BankLeftButton;
        public Fader BankRightButton;
        public Fader ChannelLeftButton;
        public Fader ChannelRightButton;
        public Fader FlipButton;
        public Fader AltFlipButton;

        private Button_Mackie FlipControl;

        public FlipBlock()
        {
            this.BankLeftButton=Mackie_protocol.button(0x90,0x2E,0,null);
            this.BankRightButton=Mackie_protocol.button(0x90,0x2F,0,null);
            this.ChannelLeftButton=Mackie_protocol.button(0x90,0x30,0,null);
            this.ChannelRightButton=Mackie_protocol.button(0x90,0x31,0,null);
            this.FlipButton=Mackie_protocol.button(0x90,0x32,0,null);
            this.AltFlipButton=Mackie_protocol.button(0x90,0x48,0,null);

            // The flip control's source is Selsato_Mackie.vertical_fader, the same state
            // ChannelBlock.Update reads to swap knob and fader.
            this.FlipControl=new Button_Mackie(Selsato_Mackie.type_name,FlipBlock.FlipKey,null,Selsato_Mackie.vertical_fader,false,null,null);
        }

        /// <summary>
        /// FlipControl is the only control this block supplies.
        /// </summary>
        public override List<Button_Mackie> CreateControls()
        {
            return new List<Button_Mackie>{FlipControl};
        }

        /// <summary>
        /// Navigation buttons are sent with a null control on every update, so none of them is
        /// bound to an application control.
        /// </summary>
        public override void Update(bool force)
        {
            this.Send(this.BankLeftButton,null,force);
            this.Send(this.BankRightButton,null,force);
            this.Send(this.ChannelLeftButton,null,force);
            this.Send(this.ChannelRightButton,null,force);
            this.Send(this.FlipButton,FlipControl,force);

            // When only_pages is set, the alternate flip button mirrors the same flip control as the
            // main one.
            if(Selsato_Mackie.only_pages) {
                this.Send(this.AltFlipButton,FlipControl,force);
            }
        }
    }
    //---------------------------------------------------------------------
    // Block_Class_View_Buttons
    //---------------------------------------------------------------------
    public class ViewBlock : MidiBlock
    {
        /// <summary>
        /// ViewKey is shared by every view control, and the other keys are the view values;
        /// VirtualInputKey belongs to MidiTracksControl.
        /// </summary>
        public const string ViewKey="view";
        public const string GlobalKey="global";
        public const string VirtualInputKey="virtual input";
        public const string InputsKey="inputs";
        public const string InstrumentsKey="instruments";
        public const string AuxsKey="auxs";
        public const string OutputsKey="outputs";
        public const string UserKey="user";

        /// <summary>
        /// Primary and alternate buttons for the view choices, all on status 0x90 and channel 0.
        /// </summary>
        private Fader GlobalButton;
        private Fader MidiTracksButton;
        private Fader InputsButton;
        private Fader AudioTracksButton;
        private Fader InstrumentsButton;
        private Fader AuxButton;
        private Fader BussesButton;
        private Fader OutputsButton;
        private Fader UserButton;
        private Fader AltInstrumentsButton;
        private Fader AltAuxButton;
        private Fader AltOutputsButton;

        /// <summary>
        /// Seven controls that all read Selsato_Mackie.filter_button, taken once in the
        /// constructor.
        /// </summary>
        private Button_Mackie GlobalControl;
        private Button_Mackie MidiTracksControl;
        private Button_Mackie InputsControl;
        private Button_Mackie InstrumentsControl;
        private Button_Mackie AuxControl;
        private Button_Mackie OutputsControl;
        private Button_Mackie UserControl;
        
        public ViewBlock()
        {
            this.GlobalButton=Mackie_protocol.button(0x90,0x33,0,null);
            this.MidiTracksButton=Mackie_protocol.button(0x90,0x3E,0,null);
            this.InputsButton=Mackie_protocol.button(0x90,0x3F,0,null);
            this.AudioTracksButton=Mackie_protocol.button(0x90,0x40,0,null);
            this.InstrumentsButton=Mackie_protocol.button(0x90,0x41,0,null);
            this.AltInstrumentsButton=Mackie_protocol.button(0x90,0x4C,0,null);
            this.AuxButton=Mackie_protocol.button(0x90,0x42,0,null);
            this.BussesButton=Mackie_protocol.button(0x90,0x43,0,null);
            this.AltAuxButton=Mackie_protocol.button(0x90,0x50,0,null);
            this.OutputsButton=Mackie_protocol.button(0x90,0x44,0,null);
            this.AltOutputsButton=Mackie_protocol.button(0x90,0x51,0,null);
            this.UserButton=Mackie_protocol.button(0x90,0x45,0,null);
            
            // All view controls share the source Selsato_Mackie.filter_button and differ only in the view value each one
            // stands for.
            this.GlobalControl=new Button_Mackie(Selsato_Mackie.type_name,ViewBlock.ViewKey,null,Selsato_Mackie.filter_button,false,null,ViewBlock.GlobalKey);
            this.MidiTracksControl=new Button_Mackie(Selsato_Mackie.type_name,ViewBlock.ViewKey,null,Selsato_Mackie.filter_button,false,null,ViewBlock.VirtualInputKey);
            this.InputsControl=new Button_Mackie(Selsato_Mackie.type_name,ViewBlock.ViewKey,null,Selsato_Mackie.filter_button,false,null,ViewBlock.InputsKey);
            this.InstrumentsControl=new Button_Mackie(Selsato_Mackie.type_name,ViewBlock.ViewKey,null,Selsato_Mackie.filter_button,false,null,ViewBlock.InstrumentsKey);
            this.AuxControl=new Button_Mackie(Selsato_Mackie.type_name,ViewBlock.ViewKey,null,Selsato_Mackie.filter_button,false,null,ViewBlock.AuxsKey);
            this.OutputsControl=new Button_Mackie(Selsato_Mackie.type_name,ViewBlock.ViewKey,null,Selsato_Mackie.filter_button,false,null,ViewBlock.OutputsKey);
            this.UserControl=new Button_Mackie(Selsato_Mackie.type_name,ViewBlock.ViewKey,null,Selsato_Mackie.filter_button,false,null,ViewBlock.UserKey);
        }

        /// <summary>
        /// Returns all seven view controls, in a different order from the one they were built in.
        /// </summary>
        public override List<Button_Mackie> CreateControls()
        {
            return new List<Button_Mackie>{GlobalControl,
                                 InputsControl,
                                 MidiTracksControl,
                                 AuxControl,
                                 InstrumentsControl,
                                 OutputsControl,
                                 UserControl};
        }

        public override void Update(bool force)
        {
            // The Global button is sent only when only_faders is off; it shares note 0x33 with
            // LegacySwitchButton in TransportBlock, which is sent only when only_faders is on.
            if(!Selsato_Mackie.only_faders) {
                this.Send(GlobalButton,GlobalControl,force);
            }

            // These four are sent on every update regardless of only_faders or only_pages.
            this.Send(MidiTracksButton,MidiTracksControl,force);
            this.Send(InputsButton,InputsControl,force);
            this.Send(InstrumentsButton,InstrumentsControl,force);
            this.Send(OutputsButton,OutputsControl,force);

            // Aux is sent only on the alternate button, so it reaches the surface only when only_pages
            // is set.
            if(Selsato_Mackie.only_pages) {
                // With only_pages, instruments and outputs are driven on both their primary and
                // alternate buttons.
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
        /// <summary>
        /// Transport and navigation messages, all on status 0x90 and channel 0 except the jog
        /// wheel.
        /// </summary>
        public Fader CursorLeftButton;
        public Fader CursorRightButton;
        public Fader CursorUpButton;
        public Fader CursorDownButton;
        public Fader RewindButton;
        public Fader ForwardButton;
        public Fader JogWheel;
        public Fader StopButton;
        public Fader PlayButton;
        public Fader RecordButton;
        public Fader SwitchButton;
        public Fader ScrubButton;
        public Fader AltSwitchButton;
        public Fader LegacySwitchButton;
        public Fader ClickButton;

        public TransportBlock()
        {
            this.CursorUpButton=Mackie_protocol.button(0x90,0x60,0,null);
            this.CursorDownButton=Mackie_protocol.button(0x90,0x61,0,null);
            this.CursorLeftButton=Mackie_protocol.button(0x90,0x62,0,null);
            this.CursorRightButton=Mackie_protocol.button(0x90,0x63,0,null);
            // The jog wheel takes only a status and a number, with no channel or device.
            this.JogWheel=Mackie_protocol.fader_of(0xB0,0x3C);
            this.RewindButton=Mackie_protocol.button(0x90,0x5B,0,null);
            this.ForwardButton=Mackie_protocol.button(0x90,0x5C,0,null);
            this.StopButton=Mackie_protocol.button(0x90,0x5D,0,null);
            this.PlayButton=Mackie_protocol.button(0x90,0x5E,0,null);
            this.RecordButton=Mackie_protocol.button(0x90,0x5F,0,null);
            this.SwitchButton=Mackie_protocol.button(0x90,0x64,0,null);
            this.ScrubButton=Mackie_protocol.button(0x90,0x65,0,null);
            this.ClickButton=Mackie_protocol.button(0x90,0x59,0,null);
            this.AltSwitchButton=Mackie_protocol.button(0x90,0x47,0,null);
            this.LegacySwitchButton=Mackie_protocol.button(0x90,0x33,0,null);
        }

        /// <summary>
        /// Cursor buttons and the jog wheel are sent with null controls on every update.
        /// </summary>
        public override void Update(bool force)
        {
            this.Send(CursorUpButton,null,force);
            this.Send(CursorDownButton,null,force);
            this.Send(CursorLeftButton,null,force);
            this.Send(CursorRightButton,null,force);
            this.Send(JogWheel,null,force);

            // The record button is bound to the String230() control of the track returned by
            // selected_layer(), the same key the channel strip mute uses.
            this.Send(RecordButton,Selsato_Mackie.instance.selected_layer()?.get_button(StringTable.String230()),force);

            // Looked up once and shared by whichever switch button is chosen below; null when
            // there is no selected layer.
            Button_Mackie switchControl=Selsato_Mackie.instance.selected_layer()?.get_button(StringTable.String245());

            // Only one switch button is driven. only_faders takes precedence over only_pages, and the
            // default button is used when neither is set.
            if(Selsato_Mackie.only_faders) {
                this.Send(LegacySwitchButton,switchControl,force);
            } else if(Selsato_Mackie.only_pages) {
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
        /// <summary>
        /// Two shift messages on status 0x90 that this block's Update never sends.
        /// </summary>
        public Fader ShiftButton;
        public Fader AltShiftButton;

        public ShiftBlock()
        {
            this.ShiftButton=Mackie_protocol.button(0x90,0x34,0,null);
            this.AltShiftButton=Mackie_protocol.button(0x90,0x35,0,null);
        }

        public override void Update(bool force)
        {
            // THIS IS NOT IN USE
        }
    }
    /// <summary>
    /// Base for every block: Update binds the block's messages, and CreateControls lists the
    /// controls it owns. MasterFaderBlock, TransportBlock and ShiftBlock keep the empty default.
    /// </summary>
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
        public virtual List<Button_Mackie> CreateControls()
        {
            // A new empty list, so a block without controls contributes nothing.
            return new List<Button_Mackie>();
        }
        #endregion CreateControls()

        #region Send()
        //---------------------------------------------------------------------
        // METHOD Send
        //---------------------------------------------------------------------
        public void Send(Fader message,Button_Mackie control,bool force)
        {
            // Every binding goes through the single Selsato_Mackie.instance, passing the force
            // flag and a control that may be null unchanged.
            Selsato_Mackie.instance.assign(message,control,force);
        }
        #endregion Send()
    }
    #endregion Controls
}
