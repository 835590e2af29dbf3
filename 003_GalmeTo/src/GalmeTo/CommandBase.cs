/*
 * Envelope for an XML message body: a command or event code, message and response type, sender
 * identity, a time stamp and many optional payload lists that stay null unless a sender fills
 * them. The constructors copy the system name, GUID and software version from static members of
 * Activity. Field initializers stamp the local creation time and a new unique message id.
 * XmlSerializer skips null lists and writes list items as sibling elements named by each
 * XmlElement, with no wrapper element.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;


namespace GalmeTo
{
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class CommandBase
    {
        /// <summary>
        /// Defaults to Ack, the zero member, when the parameterless constructor is used.
        /// XmlSerializer writes it by member name, so renaming an enum member changes the XML text.
        /// </summary>
        public GalmeToXMLbasedClasses.EnumXMLApiCommands topic;

        /// <summary>
        /// Local time taken when the object is built; a deserialized message keeps the sender's
        /// value if the XML holds one.
        /// </summary>
        public DateTime TimeStamp = DateTime.Now;
        public string SystemName = "";

        public Guid SystemGuid = Guid.Empty;

        public string ApiVersion = "1.0.0";

        public string Softwareversion = "";

        /// <summary>
        /// A new GUID string for each instance, so separately built commands get different ids
        /// unless one is copied or deserialized from the other.
        /// </summary>
        public string messageUniqueId = Guid.NewGuid().ToString();

        /// <summary>
        /// Defaults to Cmd; responseCode defaults to OK because OK is the zero value of its enum.
        /// </summary>
        public GalmeToXMLbasedClasses.EnumXMLApiMessageType type = GalmeToXMLbasedClasses.EnumXMLApiMessageType.Cmd;

        public GalmeToXMLbasedClasses.EnumXMLApiResponseCodes responseCode;

        [XmlElement("discussionTemplateList")]
        public List<AgendaTemplate> discussionTemplateList;

        [XmlElement("speechtimetemplateList")]
        public List<ApiSpeechTimeSettingsTemplate> speechtimetemplateList;

        [XmlElement("CameraControlProfilesList")]
        public List<CameraControlTemplates> CameraControlProfilesList;

        [XmlElement("participantContainerList")]
        public List<ParticipantContainer> participantContainerList;

        [XmlElement("apiMeetingList")]
        public List<APImeeting> apiMeetingList;


        [XmlElement("apiAgendaList")]
        public List<APIAgenda> apiAgendaList;

        [XmlElement("apiDelegateList")]
        public List<APIDelegate> apiDelegateList;

        [XmlElement("apiTechniciansList")]
        public List<APITechnician> apiTechniciansList;

        [XmlElement("apiGroupsList")]
        public List<APIGroup> apiGroupsList;

        [XmlElement("confDelegateSeatAssignmentList")]
        public List<ConfDelegateSeatAssignment> confDelegateSeatAssignmentList;




        [XmlElement("confSpeakerStatusList")]
        public List<ConfSpeakerStatus> confSpeakerStatusList;

        [XmlElement("guidsList")]
        public List<Guid> guidsList;

        [XmlElement("intsList")]
        public List<int> intsList;

        [XmlElement("longsList")]
        public List<long> longsList;

        [XmlElement("stringList")]
        public List<string> stringList;

        [XmlElement("apiConferenceSeatList")]
        public List<ApiConferenceSeat> apiConferenceSeatList;

        [XmlElement("apiVirtualSeatList")]
        public List<Seat_Various> apiVirtualSeatList;

        [XmlElement("controlButtonStatus")]
        public List<ControlButtonStatus> controlButtonStatus;

        [XmlElement("stringStringCombo")]
        public List<StringCombo> stringStringCombo;

        [XmlElement("votingTemplateList")]
        public List<VotingTemplate> votingTemplateList;

        [XmlElement("apiVoteList")]
        public List<APIVote> apiVoteList;

        [XmlElement("confVotingResult")]
        public ConfVotingResult confVotingResult;

        [XmlElement("apiTemplates")]
        public List<ClassTemplateLayoutBase> apiTemplates;

        [XmlElement("LegendList")]
        public List<InternationalAnswers> LegendList;

        [XmlElement("UIpasswords")]
        public List<TypedInPasswordSettings> UIpasswords;

        [XmlElement("PrepositionAreas")]
        public List<PrepositionArea> prepositionAreas;

        [XmlElement("cameraRoomSetup")]
        public List<CameraRoomSetup2> cameraRoomSetup;

        [XmlElement("ColorConfigurations")]
        public List<ColorConfiguration> ColorConfigurations;


        [XmlElement("apiMeetingTemplates")]
        public List<ApiMeetingTemplate> apiMeetingTemplates;

        [XmlElement("apiSeatEntryList")]
        public List<SeatEntry2> apiSeatEntryList;

        [XmlElement("apiHallDisplayGroupList")]
        public List<PresenterGroupEntry> apiHallDisplayGroupList;

        [XmlElement("apiLanguageList")]
        public List<LanguageListEntry> apiLanguageList;

        [XmlElement("serverSettings")]
        public APIServerSettings serverSettings;

        [XmlElement("apiCameraClientSettings")]
        public APICameraClientSettings apiCameraClientSettings;

        [XmlElement("apiCameraControlSettings")]
        public APICameraControlSettings apiCameraControlSettings;

        [XmlElement("apiReporterSettings")]
        public APIReporterSettings apiReporterSettings;

        /// <summary>
        /// Unlike the other lists, this one starts empty, so it is non-null on new instances; an
        /// empty list still produces no PreparedScrollText elements.
        /// </summary>
        [XmlElement("PreparedScrollText")]
        public List<stringClass> PreparedScrollTextList = new List<stringClass>();

        [XmlElement("APILiveSpeechTimeSettings")]
        public List<APILiveSpeechTimeSettings> apiLiveSpeechTimeSettings;

        [XmlElement("apiLicenseStatus")]
        public ApiLicenseStatus apiLicenseStatus;

        [XmlElement("apiBrowserSettings")]
        public List<ApiBrowserSettings> apiBrowserSettings;


        [XmlElement("CamClientCommands")]
        public List<CamClientCommandsStructure> CamClientCommands;

        [XmlElement("CamDisplayUIstructures")]
        public List<CamDisplayUIstructure> CamDisplayUIstructures;


        /// <summary>
        /// The XML element name differs from the field name: peers see HallPresentationValuesList.
        /// Renaming the field is harmless, but changing this string changes the format.
        /// </summary>
        [XmlElement("HallPresentationValuesList")]
        public List<HallPresentationValues> ChangeClientTemplateList;

        [XmlElement("conferenceSeatsConnectionStatus")]
        public ConferenceSeatsConnectionStatus conferenceSeatsConnectionStatus;


        [XmlElement("AlldeviceStatus")]
        public List<GenericDeviceStatusInfo> AlldeviceStatus;

        /// <summary>
        /// XmlSerializer writes each byte array as base64 text in its own RawData element.
        /// </summary>
        [XmlElement("RawData")]
        public List<byte[]> RawData;

        /// <summary>
        /// Never written to or read from XML, so it is null after deserialization or XMLclone and
        /// only lives inside the process.
        /// </summary>
        [XmlIgnore]
        public object localStreamsList;

        /// <summary>
        /// XmlSerializer calls this constructor too, then overwrites the identity fields with any
        /// values present in the XML.
        /// </summary>
        public CommandBase()
        {
            SystemName = Activity.GlobalActivitySystemName;
            SystemGuid = Activity.GlobalActivitySystemGuid;
            Softwareversion = Activity.GlobalSoftwareVersion;
        }

        public CommandBase(GalmeToXMLbasedClasses.EnumXMLApiCommands command)
        {
            SystemName = Activity.GlobalActivitySystemName;
            SystemGuid = Activity.GlobalActivitySystemGuid;
            Softwareversion = Activity.GlobalSoftwareVersion;
            topic = command;
        }

        /// <summary>
        /// Also sets the message type and response code, replacing the defaults Cmd and OK; the
        /// identity fields are filled as in the other two constructors.
        /// </summary>
        public CommandBase(GalmeToXMLbasedClasses.EnumXMLApiCommands command, GalmeToXMLbasedClasses.EnumXMLApiMessageType type, GalmeToXMLbasedClasses.EnumXMLApiResponseCodes responseCode)
        {

            SystemName = Activity.GlobalActivitySystemName;
            SystemGuid = Activity.GlobalActivitySystemGuid;
            Softwareversion = Activity.GlobalSoftwareVersion;
            this.responseCode = responseCode;
            topic = command;
            this.type = type;
        }
    }
}
