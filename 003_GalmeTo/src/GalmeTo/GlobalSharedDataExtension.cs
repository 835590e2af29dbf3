/*
 * Defines the plain settings and status classes that are read from and written to XML with
 * XmlSerializer. The types cover the server, camera client, camera control, reporter, license
 * status, and browser and chat panels. Each class holds only data: its public fields and
 * read/write properties become XML elements unless marked [XmlAttribute] or [XmlIgnore]. Defaults
 * come from field initializers or the parameterless constructors, which run before deserialization
 * fills in stored values. Any element missing from a file therefore keeps its default. The classes
 * nest into trees, such as APIServerSettings holding its five sub-sections or
 * APICameraClientSettings holding lists of cameras, outputs and streams.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;

namespace GalmeTo
{
    /// <summary>
    /// Root of the server settings tree. Every sub-section is created by its initializer, so a
    /// freshly built or partly loaded object never has a null section, even when the XML omits that
    /// element.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class APIServerSettings
    {
        /// <summary>
        /// [XmlElement] fixes the element name, so renaming the field does not change the file
        /// format; a renamed element would simply be skipped on load and the default kept.
        /// </summary>
        [XmlElement("serverTimerSettings")]
        public APIServerTimerSettings serverTimerSettings = new APIServerTimerSettings();
        [XmlElement("serverDefaultValues")]
        public DefaultValues serverDefaultValues = new DefaultValues();
        [XmlElement("SelectedTemplates")]
        public TemplateSelection SelectedTemplates = new TemplateSelection();
        [XmlElement("StartupSettings")]
        public StartupSettings startupSettings = new StartupSettings();
        [XmlElement("conferenceSettings")]
        public ConferenceSettings conferenceSettings = new ConferenceSettings();
        /// <summary>
        /// Written as an attribute on the root element rather than as a child; the empty-string
        /// default means a file without the attribute loads as "".
        /// </summary>
        [XmlAttribute]
        public string CustomerSpecificArguments = "";
    }

    /// <summary>
    /// Connection details for the conference systems. The boolean flags choose which systems are
    /// used; the strings and enums hold their addresses, log-in names and modes.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ConferenceSettings
    {
        /// <summary>
        /// Four flags declared in one statement; each starts false, so no conference system is
        /// selected until one is set.
        /// </summary>
        public bool
          BoschNG,
          BoschCCS1000,
          BoschDicentisWired,
          BoschDicentisWireless;
        public string
          NGipAddress = "192.168.0.100",
          CCS1000Address = "CCS1000d.local",
          CCS1000UserName = "NORRIRA",
          CCS1000password = "",
          DicentisWirelessAddress = "DCNM-WAP.local",
          DicentisWirelessUserName = "NORRIRA",
          DicentisWirelesspassword = "";
        /// <summary>
        /// Neither enum field has an initializer, so both take their enum's zero value until the
        /// XML supplies one.
        /// </summary>
        public EnumOperationModeDicentisWired AgendaOperationMode;

        public EnumVotingMethod VotingOperationMode;
        public string MMUserName = "api";
        public string MMpassword = "";

    }

    /// <summary>
    /// Start-up behaviour; only AutoStartUser is persisted.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class StartupSettings
    {
        public bool AutoStartUser;
        /// <summary>
        /// Because of [XmlIgnore] this flag is never written, so after every load it is false until
        /// code sets it at run time.
        /// </summary>
        [XmlIgnore]
        public bool ForceMVIappOnTop; // if the app is started minimised you may want to force that the NORRIRA application is on top and not a Directshow app.
    }

    /// <summary>
    /// Template ids for information messages; each long defaults to 0 when not set.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class InformationTemplates
    {
        public long MMDincorrectVersion;
        public long WindowsIncorrectVersion;
        public long CamPresentationNoPresentationSource;
        public long CamPresentationNoSharing;
    }
    /// <summary>
    /// Maps each screen situation to a template id. The ids default to 0, while the auto-return
    /// options carry non-zero defaults.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class TemplateSelection
    {
        public long WindowsControlScreenID;
        public long VotingStartID;
        public long VotingStartNoAuthID;
        public long VotingEndID;
        public long ControlScreenID;
        public long ControlScreenVoteID;
        public long ControlDomeID;
        public long AfterWelcomeNFC;
        public long ControlScreenVoteEndID;
        public long WindowsWelcomeID;
        public long WindowsVotingStartID;
        public long WindowsVotingStartNoAuthID;
        public long WindowsVotingEndID;
        public long WelcomeID;
        public long WindowsAfterWelcomeNFC;
        public long WindowsControlVoteScreenID;
        /// <summary>
        /// The auto-return settings work as a group: the flag enables it, the seconds value sets
        /// the delay (15 by default), and the CloseApp flag is a separate option that starts false.
        /// </summary>
        public bool AutoReturnAfterVotingEnd = true;
        public bool AutoReturnAfterVotingEndCloseApp;
        public int AutoReturnAfterVotingEndSeconds = 15;
        public int AfterLoginKeepShowingWelcomeSeconds = 2;
        public long VideoTemplateInitialTemplate;
    }

    /// <summary>
    /// One named camera-control template. Templates are told apart by guid, which is a public
    /// read/write property and so is stored in the XML.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class CameraControlTemplates
    {
        /// <summary>
        /// A new id is generated for every instance, and loading overwrites it with the stored
        /// value. A template whose XML lacks a guid element therefore gets a different id on each
        /// load.
        /// </summary>
        public Guid guid {get;set;} = Guid.NewGuid();
        public string TemplateName { get; set; } = "";
        public bool MultiSpeakerModeAuto { get; set; } = true;
        public int MultiSpeakerMaxAmountSpeakers { get; set; } = 4;
        public int PIPmaxSpeakersToShow { get; set; } = 4;
        /// <summary>
        /// Seat lists kept as plain strings; their format is handled wherever they are parsed, not
        /// here.
        /// </summary>
        public string SpecialEndOfQueueSeats { get; set; } = "";
        public string IgnoreSeats { get; set; } = "";
        public int MinimumSwitchTimePerSwitch { get; set; } = 1000;
        public int MinimumSwitchTimePerPrioSwitch { get; set; } = 10000;
        public bool AllowFreezeNotThroughOverview { get; set; } = true;
        public string DefaultColorConfiguration { get; set; } = "Off";
        public string PrepareOnSeatsEntries { get; set; } = "";
        public int RotateLiveCamerasSeconds { get; set; } = 60;
        public string RotateLiveCamerasExcludeSeats { get; set; } = "";
        
        public bool MultiSpeakerShowOverviewWhenMax { get; set; }
        public bool PIPuseAlternativeBehavior { get; set; }
        public bool PIPuseOverride { get; set; }
        public bool PIPMultiSpeakerShowOverviewWhenMax { get; set; }
        
        public bool CameraOverrideMode { get; set; }
        public bool NameDisplayOnly { get; set; }
        public EnumCamControlVotingMode votingMode { get; set; }
        public EnumCamControlChairmanMode camControlChairmanMode { get; set; }
        public int MinimumSwitchTimePerCamera { get; set; }
        public bool VirtualSeatsOverruleTheRest { get; set; }
        public bool PrepareOnSeats { get; set; }
        public bool PrepareOnRTS { get; set; }
        public bool PrepareOnRaiseHands { get; set; }
        public bool RotateLiveCameras { get; set; }
    }
    /// <summary>
    /// Speech-timer options for the server. All members are auto-properties with no initializers,
    /// so numbers start at 0 and flags at false unless loaded.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class APIServerTimerSettings
    {
        public bool AutomaticStopSpeakersAtTimerZero { get; set; }
        public bool ShowCamTimerState { get; set; }
        public bool SpeechTimersAutoReset { get; set; }
        public int SpeechTimersAutoResetTime { get; set; }
        public bool SpeechTimersCountUp { get; set; }
        public bool TrafficLightTimers { get; set; }
        public int TrafficLightRed { get; set; }
        public int TrafficLightYellow { get; set; }
        public int TrafficLightRedColor { get; set; }
        public int TrafficLightYellowColor { get; set; }
        public int TrafficLightgreenColor { get; set; }
        public bool DisableMicroAtZero { get; set; }
        public bool NoNegativeSpeechtimers { get; set; }
    }

    /// <summary>
    /// Display, camera and output layout for the camera client. Only DirectshowSettings and
    /// streamSettings are created empty; the other list and object fields stay null on a new
    /// instance until the XML supplies them.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class APICameraClientSettings
    {
        public bool DualDisplay { get; set; }
        public bool ThirdDisplay { get; set; }
        public bool DirectShowScreen { get; set; }
        public int Display1Input { get; set; }
        public VideoSource Display1Source { get; set; }
        public int Display2Input { get; set; }
        public VideoSource Display2Source { get; set; }
        public int Display3Input { get; set; }
        public VideoSource Display3Source { get; set; }
        public int FIxedSharpen { get; set; }
        public bool FreezeoldCamera { get; set; }
        public double FadeOverTime { get; set; }
        public Cameras liveCamera { get; set; }
        public int MainWindowScreenNumber { get; set; }
        public string NetworkAdapterName { get; set; }
        public bool RunMinimized { get; set; }
        public bool AllowCameraInputsChange { get; set; }

        /// <summary>
        /// Public fields with no attribute, so they serialize under their own names with a wrapper
        /// element, unlike the lists below marked [XmlElement].
        /// </summary>
        public List<SerialPortConnections> serialPortConnections;
        public List<SpeakerAndNamePosition[]> SpeakerCoordinates;
        public SpeakerAndNamePosition[] PresentationDisplayCoordinates;
        /// <summary>
        /// [XmlElement] on a single object only renames its element; the object is still null
        /// unless it is present in the file.
        /// </summary>
        [XmlElement("speechTimeStuff")]
        public SpeechTimeSettings speechTimeStuff;
        [XmlElement("graphicsAllPositions")]
        public GraphicsAllPositions graphicsAllPositions;
        [XmlElement("effects")]
        public EffectsnStuff effects;
        /// <summary>
        /// On a List, [XmlElement] writes each item as a repeated element directly under the
        /// parent, with no wrapping list element.
        /// </summary>
        [XmlElement("cameras")]
        public List<Cameras> cameras;
        [XmlElement("decklinkOutputSettings")]
        public List<DecklinkOutputSettings> decklinkOutputSettings;
        /// <summary>
        /// Both stream lists use the same StreamSettings type and are initialized empty, so code
        /// can add to them without a null check.
        /// </summary>
        [XmlElement("DirectshowSettings")]
        public List<StreamSettings> DirectshowSettings = new List<StreamSettings>();
        [XmlElement("streamSettings")]
        public List<StreamSettings> streamSettings = new List<StreamSettings>();
    }
    /// <summary>
    /// Settings for one video stream. The persisted part is the flags, the source and the encoder
    /// numbers; the [XmlIgnore] members carry run-time state only.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class StreamSettings
    {
        public bool Enable;
        public bool MulticastToMMDs;
        public bool HX2;
        public bool UseGlobalNamespace;
        public VideoSource videoSource;
        public int VideoSourceInputNumber;
        /// <summary>
        /// Not persisted, so it is false after every load; it is meant to be set while the program
        /// runs.
        /// </summary>
        [XmlIgnore]
        public bool SettingsChanged;
        /// <summary>
        /// Run-time objects typed as object. Ignoring them keeps XmlSerializer from trying to
        /// serialize unknown types, and they are null after loading.
        /// </summary>
        [XmlIgnore]
        public object homeEncoder, homeEncoderLQ, box;
        /// <summary>
        /// Six ints declared together with their defaults, for example a 1280×720 frame at 30
        /// frames per rate value and a TTL of 1; any element missing from the XML keeps these
        /// values.
        /// </summary>
        public int Width = 1280,
        Height = 720,
        FrameRate = 30,
        Quality = 3000,
        MutiCastTTL = 1,
        Threads = 4;
        public string StreamPreset = "veryfast";
        /// <summary>
        /// Enum and flag defaults are set here rather than left at zero or false, so a stream added
        /// in code starts with this output format and both flags on.
        /// </summary>
        public EnumDirectshowOutputFormat outputFormat = EnumDirectshowOutputFormat.YUV420_8bit;
        public bool InvertYdirectShow = true;
        public bool UsesNvidia = true;
    }


    /// <summary>
    /// Camera-control settings. The hall-display flag defaults to true; the lists stay null until
    /// loaded.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class APICameraControlSettings
    {
        public bool CameraClientConsumesHallDisplayLicense { get; set; } = true;
        [XmlElement("cameraControlSettings")]
        public CameraControlSettings cameraControlSettings;
        [XmlElement("ControlCamerasList")]
        public List<BoschHDsingleCamSetting> ControlCamerasList;
        [XmlElement("JoystickButtonSettings")]
        public List<JoystickButtonSetting> JoystickButtonSettings;
        /// <summary>
        /// Both ids start as Guid.Empty and are only meaningful once set to the guid of an existing
        /// room or of a CameraControlTemplates entry.
        /// </summary>
        public Guid ActiveRoomGuid = Guid.Empty;
        public Guid ActiveCameraControlTemplate = Guid.Empty;
        public string ReportCamPrintLine { get; set; }
        public string CamPrintLine2 { get; set; }
        public string CamPrintLine3 { get; set; }
        public string CamPrintLine4 { get; set; }
    }
    /// <summary>
    /// Reporter options. The two legend arrays are int arrays and are null unless present in the
    /// XML.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class APIReporterSettings
    {
        public AutoSettings autoSettings { get; set; }
        public string PrintLine { get; set; }
        public string ReportTemplateName { get; set; }
        public int[] LegendColors { get; set; }
        public int[] LegendColorsMulti { get; set; }
    }
    /// <summary>
    /// License state as reported to the API. It is a mix of properties and fields; both kinds
    /// serialize.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ApiLicenseStatus
    {
        public int MaxDelegates { get; set; }
        public int MaxSeats { get; set; }
        /// <summary>
        /// Plain fields with no initializer; every flag is false and licenseStatus is the enum's
        /// zero value until filled from a response.
        /// </summary>
        public bool LicenseResponseValid;
        public EnumLicenseStatus licenseStatus;
        public bool IsDemoMode;
        public bool IsTrialMode;
        public bool IsTechnicianMode;
        public bool HasAdvancedAPI;
        /// <summary>
        /// Created empty so callers can enumerate the features without a null check when no feature
        /// was returned.
        /// </summary>
        public List<ApiFeatures> features = new List<ApiFeatures>();
    }
    /// <summary>
    /// Placement and options for a browser panel. X, Y, W and H are public fields, so they
    /// serialize exactly like the properties.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ApiBrowserSettings
    {
        public string URL { get; set; } = "";
        public int Value { get; set; }
        /// <summary>
        /// Panel rectangle stored as four separate ints rather than a Rectangle.
        /// </summary>
        public int X;
        public int Y;
        public int W;
        public int H;
        public bool HideScrollBars { get; set; }
        public bool InternetExplorerFallBack { get; set; }
        public bool Virtual { get; set; }
    }
    /// <summary>
    /// Chat panel connection and placement data. The Guid fields default to Guid.Empty; Name has no
    /// default and stays null.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ApiChatSettings
    {
        /// <summary>
        /// password is a Guid, not a string, so it serializes as a Guid value.
        /// </summary>
        public Guid hostRoomGuid;
        public Guid participantID;
        public Guid password;
        public Guid selectedParticipantID;
        public string address = "";
        public string languageTag {get;set; }
        public string URL = "";
        public string baseURL = "";
        public int X;
        public int Y;
        public int W;
        public int H;
        public int Value;
        public string SelectedName = "";
        public string Name;
        public ConnectChatType type;
        public Guid selectedID;

        /// <summary>
        /// languageTag is an auto-property without an initializer, so the constructor gives it ""
        /// instead of leaving it null; XmlSerializer calls this constructor before reading.
        /// </summary>
        public ApiChatSettings()
        {
            languageTag = "";
        }
    }
    /// <summary>
    /// One licensed feature. Validuntil defaults to DateTime.MinValue and Amount to 0 when not
    /// supplied.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ApiFeatures
    {
        public string Name { get; set; }
        public bool Avail { get; set; }
        public bool Consumed { get; set; }
        public DateTime Validuntil { get; set; }
        public int Amount { get; set; }
        public string eid { get; set; }
    }

    /// <summary>
    /// Colours and styling for the on-screen speech time, with all defaults set in the constructor.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class SpeechTimeSettings
    {
        /// <summary>
        /// Colours are stored as ARGB ints via Color.ToArgb(), so they serialize as numbers;
        /// Color.FromArgb turns them back into colours.
        /// </summary>
        public SpeechTimeSettings()
        {
            // These values apply to a new object and to any element missing from a loaded file,
            // because XmlSerializer runs this constructor first.
            GreenColor = System.Drawing.Color.Green.ToArgb();
            GlowTransparancy = 14;
            YellowColor = System.Drawing.Color.Yellow.ToArgb();
            YellowTime = 60;
            RedColor = System.Drawing.Color.Red.ToArgb();
            RedTime = 0;
            ChangeTextColor = true;
            ChnageGlowColor = false;
            GlowSize = 8;
            ItalicFont = true;
            RightAlign = true;
        }
        public int GreenColor { get; set; }
        public int GlowTransparancy { get; set; }
        public int YellowColor { get; set; }
        public int YellowTime { get; set; }
        public int RedColor { get; set; }
        public int RedTime { get; set; }
        public bool ChangeTextColor { get; set; }
        public bool ChnageGlowColor { get; set; }
        public int GlowSize { get; set; }
        public bool ItalicFont { get; set; }
        public bool RightAlign { get; set; }
    }

    /// <summary>
    /// Screen placement of one speaker window with its name and timer. Rectangle is a struct, so
    /// each field holds its own copy.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class SpeakerAndNamePosition
    {
        public Rectangle CameraWindowRect;
        public Rectangle CameraWindowCropRect;
        public Rectangle NameLocation;
        public Rectangle SpeechTimeLocation;

        /// <summary>
        /// Rectangle is a value type, so new Rectangle() is the same as the default all-zero
        /// rectangle; Level is likewise already 0.
        /// </summary>
        public SpeakerAndNamePosition()
        {
            CameraWindowRect = new Rectangle();
            NameLocation = new Rectangle();
            SpeechTimeLocation = new Rectangle();
            CameraWindowCropRect = new Rectangle();
            Level = 0;
        }
        public bool UseCrop { get; set; }
        public int Level { get; set; }
    }

    /// <summary>
    /// One serial port entry. It is disabled by default with an empty port name.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class SerialPortConnections
    {
        public SerialPortConnections()
        {
            Enable = false;
            ComPort = "";
            // Baud rate is kept as a string, so it has to be parsed before use; the default is
            // "9600".
            BaudRate = "9600";
            RtsDts = true;
        }
        public bool Enable { get; set; }
        public string ComPort { get; set; }
        public string BaudRate { get; set; }
        public bool RtsDts { get; set; }
    }

    /// <summary>
    /// Positions and styles for each overlay graphic, one GraphicsPositionsAndTypes per element.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class GraphicsAllPositions
    {
        /// <summary>
        /// Seven of the members are created here. Text5, Text6 and TextPermanentList are not, so
        /// they stay null unless the XML contains them.
        /// </summary>
        public GraphicsAllPositions()
        {
            Text1 = new GraphicsPositionsAndTypes();
            Text2 = new GraphicsPositionsAndTypes();
            SpeechTime = new GraphicsPositionsAndTypes();
            Background = new GraphicsPositionsAndTypes();
            GroupLogo = new GraphicsPositionsAndTypes();
            CustomLogo = new GraphicsPositionsAndTypes();
            ScrollText = new GraphicsPositionsAndTypes();
        }
        public GraphicsPositionsAndTypes Text1 { get; set; }
        public GraphicsPositionsAndTypes Text2 { get; set; }
        public GraphicsPositionsAndTypes Text5 { get; set; }
        public GraphicsPositionsAndTypes Text6 { get; set; }
        public GraphicsPositionsAndTypes GroupLogo { get; set; }
        public GraphicsPositionsAndTypes Background { get; set; }
        /// <summary>
        /// A list of extra text items. It has no initializer, so it is null on a new object.
        /// </summary>
        public List<GraphicsPositionsAndTypes> TextPermanentList { get; set; }
        public GraphicsPositionsAndTypes SpeechTime { get; set; }
        public GraphicsPositionsAndTypes CustomLogo { get; set; }
        public GraphicsPositionsAndTypes ScrollText { get; set; }
    }
    /// <summary>
    /// Position, font, colour and type of one overlay element, with defaults set in the
    /// constructor.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class GraphicsPositionsAndTypes
    {
        /// <summary>
        /// An empty destination rectangle, Arial 40, transparency 100, enabled, keep aspect ratio,
        /// white (as an ARGB int) and type None. Elements missing from the XML keep these values.
        /// </summary>
        public GraphicsPositionsAndTypes()
        {
            DestSizeAndPositions = new Rectangle(0, 0, 0, 0);
            FontName = "Arial";
            FontSize = 40;
            Transparency = 100;
            CustomText = "";
            Enable = true;
            RetainAspectRatio = true;
            Customint1 = 0;
            Color = System.Drawing.Color.White.ToArgb();
            graphicsType = GraphicsType.None;
        }
        public Rectangle DestSizeAndPositions { get; set; }
        public string FontName { get; set; }
        public int FontSize { get; set; }
        public int Transparency { get; set; }
        public string CustomText { get; set; }
        public int Color { get; set; }
        public bool Enable { get; set; }
        public bool RetainAspectRatio { get; set; }
        public int Customint1 { get; set; }

        public GraphicsType graphicsType { get; set; }

        /// <summary>
        /// Run-time attachment only. It is not written, and it is null after loading.
        /// </summary>
        [XmlIgnore]
        public object Tag;
    }

    /// <summary>
    /// Timing and on/off switches for the start, hold and stop effects of the overlays. The float
    /// times use the same units wherever the effects run.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class EffectsnStuff
    {
        public EffectsnStuff()
        {
            textGlow = 2;
            StartHoldEnable = false;
            StartHoldTime = 1.0f;
            StartEffectEnable = true;
            startEffect = StartEffect.FadeIn;
            StartEffectsTime = 0.7f;
            SpeakerHoldEnable = false;
            SpeakerHoldTime = 5.0f;
            StopEffectEnable = true;
            // The stop effect uses the StartEffect enum too, so both share one set of effect
            // values; the default for both is FadeIn.
            stopEffect = StartEffect.FadeIn;
            StopEffectsTime = 0.7f;
        }
        /// <summary>
        /// Stored as a byte, so the glow value is limited to 0–255.
        /// </summary>
        public byte textGlow;
        public bool StartHoldEnable;
        public float StartHoldTime;
        public bool StartEffectEnable;
        public StartEffect startEffect;
        public float StartEffectsTime;
        public bool SpeakerHoldEnable;
        public float SpeakerHoldTime;
        public bool StopEffectEnable;
        public StartEffect stopEffect;
        public float StopEffectsTime;
    }

    /// <summary>
    /// One text entry for a language table. All four members are XML attributes, so each entry is a
    /// single element with no children.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class LanguageEntry2
    {
        /// <summary>
        /// Setting the strings to "" keeps them non-null. XmlSerializer leaves out null attribute
        /// values, and these are then written as empty attributes.
        /// </summary>
        public LanguageEntry2()
        {
            LanguageText = "";
            Type = "";
            Identifier = "";
            MultiLine = false;
        }
        /// <summary>
        /// XmlSerializer reads attributes by name, so the attribute order in a file does not
        /// matter.
        /// </summary>
        [XmlAttribute]
        public string Type { get; set; }
        [XmlAttribute]
        public string Identifier { get; set; }
        [XmlAttribute]
        public String LanguageText { get; set; }
        [XmlAttribute]
        public Boolean MultiLine { get; set; }
    }

    /// <summary>
    /// System-wide defaults for meetings, voting, imports and streaming. The numbers, strings and
    /// guids have initializers; the enums and flags without one start at zero or false.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class DefaultValues
    {
        public string VotingTempate = "Default";
        public int VotingAnswerAmount = 2;
        public int DefaultConcentusLanguage;
        public long DefaultSEcretModeStartSystemTemplate;
        public long DefaultSEcretModeMeetingTemplate;
        public long DefaultAdjournedModeStartSystemTemplate;
        public long DefaultAdjournedModeMeetingTemplate;
        public EnumExcelImportMode ExcelImportMode;
        public EnumDicentisMode dicentisMode;
        public EnumAPIloginMode apiLoginMode;
        public EnumMMuserMode mmMode;
        public bool MMuserDecidesControl;
        public int NGshowVotingResultsDisplayTime = 30;
        public int NGPrioTone = 1;
        /// <summary>
        /// Composite-format templates with numbered placeholders. Index 0 is not used in the
        /// default; whatever fills them must supply at least four arguments, or a format with {3}
        /// throws.
        /// </summary>
        public string Printline = "{1} {2} {3}";
        public string PrintlineSeats = "{1} {2} {3}";
        public bool StartStreaming;
        public bool AutoStartStopRecording;
        public bool RememberSeatChanges;
        public bool RememberSpeechTimesAtEndOfMeeting;
        public bool SubtractAgendaFromMeetingTimes;
        /// <summary>
        /// Four enum fields declared in one statement, each explicitly Off, so none depends on the
        /// enum's zero value.
        /// </summary>
        public EnumDefaultSEcretMode
          DefaultSEcretModeStartSystem = EnumDefaultSEcretMode.Off,
          DefaultSEcretModeMeeting = EnumDefaultSEcretMode.Off,
          DefaultAdjournedModeStartSystem = EnumDefaultSEcretMode.Off,
          DefaultAdjournedModeMeeting = EnumDefaultSEcretMode.Off;
        public bool DragDropRememberOriginalSeats;
        public bool VotingAutoIncrements;
        public bool AllowCardOverwrite = true;
        public Guid DiscussionID = Guid.Empty;
        public bool StartOfMeetingMicrohpneChimeOnPrio = true;
        public bool StartOfMeetingMicrohpneClearOnPrio;
        public int LocationIntId;
        public bool AutoDetectSubAgendasInExcel;
        public bool ShowLiveVotingsInLists;
        public bool ExcelImportErrorWhenAmountUnequalsAnswers;
        public bool ShowEndOfVoteOnlyMajorityQuorum;
        public bool AutoStartFirstAgenda;
        public bool ClearEmailWhenEmptyInExcel;
        public List<RTMPstreamingSettings> RTMPstreams;
        public string SystemName = "";
        /// <summary>
        /// A new id is generated whenever DefaultValues is created, and a loaded file overwrites
        /// it. If the element is missing, the system gets a new id on every load.
        /// </summary>
        public Guid SystemGuid = System.Guid.NewGuid();
    }

    /// <summary>
    /// Settings and run-time status of one camera or video input. It supports a default constructor
    /// for XmlSerializer and a copy constructor built on CopyToLocal.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class Cameras
    {
        /// <summary>
        /// Only some members are set here; the others rely on their field or property initializers,
        /// such as AudioLatency 200 and JpegChannel 1.
        /// </summary>
        public Cameras()
        {
            name = "";
            UseThisCameraInput = false;
            DecklinkResolution = "Auto Detect";
            IsScreenCapture = false;
            FlipX = false;
            FlipY = false;
            CameraSwitchTime = 0.0f;
            StreamSource = @"rtsp://127.0.0.1/";
            PreviewTextSize = 50;
        }
        /// <summary>
        /// This constructor does not call the parameterless one, so members that CopyToLocal skips
        /// keep their initializers. For example, AudioSource becomes a new AudioInputs and Username
        /// becomes "".
        /// </summary>
        public Cameras(Cameras Source)
        {
            CopyToLocal(Source);
        }
        /// <summary>
        /// Copies a fixed list of members from Source onto this object; a null Source throws.
        /// Members not listed are left unchanged, including WebcamDeviceResolution,
        /// SendRTSPkeepalive, AudioSource, the credentials, the NDI fields, PreviewInputNumber,
        /// AutoProperties, BT709, InitWithPrecompiledvideo and the two frame-status members.
        /// </summary>
        public void CopyToLocal(Cameras Source)
        {
            this.FlipX = Source.FlipX;
            this.FlipY = Source.FlipY;
            this.name = Source.name;
            this.MonikerString = Source.MonikerString;
            this.WebcamDeviceName = Source.WebcamDeviceName;
            this.WebcamSymbolicName = Source.WebcamSymbolicName;
            this.UseThisCameraInput = Source.UseThisCameraInput;
            this.IsScreenCapture = Source.IsScreenCapture;
            this.DecklinkResolution = Source.DecklinkResolution;
            this.SourceIsRGB = Source.SourceIsRGB;
            this.RTSPIsUDP = Source.RTSPIsUDP;
            this.CameraSwitchTime = Source.CameraSwitchTime;
            this.JpegChannel = Source.JpegChannel;
            this.DeInt = Source.DeInt;
            this.UseFFmpegRTSP = Source.UseFFmpegRTSP;
            this.StreamSource = Source.StreamSource;
            this.StreamPrefix = Source.StreamPrefix;
            this.AudioLatency = Source.AudioLatency;
            this.DoPreview = Source.DoPreview;
            this.PreviewX = Source.PreviewX;
            this.PreviewY = Source.PreviewY;
            this.PreviewW = Source.PreviewW;
            this.PreviewH = Source.PreviewH;
            this.PreviewText = Source.PreviewText;
            this.PreviewTextX = Source.PreviewTextX;
            this.PreviewTextY = Source.PreviewTextY;
            this.PreviewTextSize = Source.PreviewTextSize;
            this.videoSourceType = Source.videoSourceType;
            this.InputName = Source.InputName;
            this.IsPresentationSource = Source.IsPresentationSource;
            this.preferredDecoder = Source.preferredDecoder;
            this.IntelForceSoftwareDecoder = Source.IntelForceSoftwareDecoder;
        }

        public bool FlipX { get; set; }
        public bool FlipY { get; set; }
        public string name { get; set; }
        public string MonikerString { get; set; }
        public string WebcamDeviceName { get; set; }
        public string WebcamSymbolicName { get; set; }
        public int WebcamDeviceResolution { get; set; }
        public bool UseThisCameraInput { get; set; }
        public string DecklinkResolution { get; set; }
        public bool SourceIsRGB { get; set; }
        public bool RTSPIsUDP { get; set; }
        /// <summary>
        /// A byte field with default 1, so its range is 0–255.
        /// </summary>
        public byte JpegChannel = 1;
        public bool DeInt { get; set; }
        public bool UseFFmpegRTSP { get; set; }
        public bool IsPresentationSource { get; set; }
        public bool SendRTSPkeepalive { get; set; }
        public string StreamSource { get; set; }
        public string StreamPrefix = "";
        public GlobalSharedDataLib.GalmeTo.Models.AudioInputs AudioSource = new GlobalSharedDataLib.GalmeTo.Models.AudioInputs();
        public int AudioLatency = 200;
        public string Username { get; set; } = "";
        public string PassWord { get; set; } = "";
        public string InputName { get; set; } = "";
        public string NDISourceName { get; set; } = "";
        public string NDIControlUrl { get; set; } = "";
        public float CameraSwitchTime;
        public bool DoPreview { get; set; }
        public int PreviewX { get; set; }
        public int PreviewY { get; set; }
        public int PreviewW { get; set; }
        public int PreviewH { get; set; }
        public int PreviewInputNumber { get; set; } = 1;
        public string PreviewText { get; set; } = "";
        public int PreviewTextX { get; set; }
        public int PreviewTextY { get; set; }
        public int PreviewTextSize { get; set; }
        public bool AutoProperties;
        public bool IsScreenCapture;
        public EnumPreferredDecoder preferredDecoder;
        public bool IntelForceSoftwareDecoder;
        public bool BT709;

        public VideoSourceType videoSourceType;
        public EnumPrecompiledVideo InitWithPrecompiledvideo;
        /// <summary>
        /// A public read/write property with no [XmlIgnore], so it is written and read with the
        /// other settings; its default is DateTime.MinValue.
        /// </summary>
        public DateTime LastFrameReceived { set; get; }
        public bool ReceivedNewPresentationPackages { get; set; }
    }

    /// <summary>
    /// One SDI output. It defaults to the "1080p25" resolution string with LevelA on and the other
    /// flags off.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class DecklinkOutputSettings
    {
        public VideoSource Decklink1Source;
        public int VideoSourceInputNumber;
        public int Decklink0Input;
        public string HDSDIResolution = "1080p25";
        public string HDSDIoutputName;
        public bool HDSDIoutEnable;
        public bool InterlacedOutput;
        public bool LevelA = true;
        public bool RGB444;
        public bool SameAsOutput1;
    }



    /// <summary>
    /// A scroll text wrapped with its own id so it can be stored in lists as XML attributes.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class stringClass
    {
        /// <summary>
        /// Empty constructor kept because XmlSerializer needs a public parameterless constructor to
        /// create instances while loading.
        /// </summary>
        public stringClass()
        {
        }
        public stringClass(string text)
        {
            ScrollText = text;
        }
        /// <summary>
        /// Each new instance gets a fresh guid, and loading replaces it with the stored attribute;
        /// both members are attributes of one element.
        /// </summary>
        [XmlAttribute]
        public Guid guid { get; set; } = Guid.NewGuid();
        [XmlAttribute]
        public string ScrollText { get; set; } = "";
    }
}
