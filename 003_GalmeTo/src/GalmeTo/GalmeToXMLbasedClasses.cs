/*
 * Defines the wire vocabulary and framing helpers: enums for message type, command code and
 * response code, a fixed 13-byte binary header, and XmlSerializer wrappers. A sender turns an
 * object into compact UTF-8 XML with SerializeObject. GenerateHeader then prefixes it with the
 * message type, command code, a 32-bit argument and the body length. GenerateHeaderAndRawData
 * returns header and body in one array. A receiver can read the header fields back in the same
 * little-endian order and pass the body slice to the index-and-count DeserializeObject overload.
 * XMLclone copies an object by writing it and reading it back through one serializer.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace GalmeTo
{
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class GalmeToXMLbasedClasses
    {
        /// <summary>
        /// These numbers are written into header bytes 1–4, and peers compare them, so they must
        /// stay stable. CommandBase.topic carries the same value as a member name in XML.
        /// </summary>
        [Serializable]
        [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
        public enum EnumXMLApiCommands
        {
            Ack = 0,
            KeepAlive = 2,

            Disconnect = 4,

            ConnectionStartedEvent = 6,

            SubscribeConnectionStateChanges = 7,
            ConnectionStateChangedEvent = 8,

            SubscribeCamControl = 100,
            UnSubscribeCamControl = 101,

            SubScribeFileApiTags = 102,

            SubscribePostProcess = 200,
            UnSubscribePostProcess = 201,



            MeetingsSet = 1000,
            MeetingsSetUsingSystemDefaults = 1001,
            MeetingsGet = 1010,
            MeetingsGetByIds = 1011,
            MeetingsGetByIdsSyncedDelegates = 1012,
            MeetingsDelete = 1014,
            MeetingsUpdateRunningAgendaSet = 1020,

            MeetingTemplatesSet = 1050,
            MeetingTemplatesGet = 1051,
            MeetingTemplatesDelete = 1052,
            MeetingTemplatesUpdatedEvent = 1060,
            MeetingTemplatesDeletedEvent = 1061,

            MeetingsUpdatedEvent = 1100,
            MeetingsDeletedEvent = 1110,
            MeetingExport = 1200,
            MeetingExportWithImages = 1201,
            MeetingImport = 1210,
            MeetingImportWithImages = 1211,
            MeetingImportOverride = 1212,
            MeetingImportOverrideWithImages = 1213,



            DelegatesSet = 2000,
            DelegatesSetWithPhoto = 2001,
            DelegatesGet = 2010,
            DelegatesGetWithPhoto = 2011,
            DelegatesGetByIds = 2012,
            DelegatesGetWithPhotoByIds = 2013,
            DelegatesDelete = 2020,

            TechniciansSet = 2030,
            TechniciansSetWithPhoto = 2031,
            TechniciansGet = 2040,
            TechniciansGetWithPhoto = 2041,
            TechniciansGetByIds = 2042,
            TechniciansGetWithPhotoByIds = 2043,
            TechniciansDelete = 2050,

            DelegatesUpdatedEvent = 2100,
            DelegatesDeletedEvent = 2110,
            TechniciansUpdatedEvent = 2130,
            TechniciansDeletedEvent = 2140,

            GroupsSet = 2200,
            GroupsSetWithPhoto = 2201,
            GroupsGet = 2202,
            GroupsGetWithPhoto = 2203,
            GroupsGetByIds = 2204,
            GroupsGetWithPhotoByIds = 2205,
            GroupsDelete = 2206,
            GroupsUpdatedEvent = 2300,
            GroupsDeletedEvent = 2301,

            PhotoGet = 2400,

            ConferenceDevicesSetNoSeatname = 3000,
            ConferenceDevicesSet = 3001,
            ConferenceDevicesGet = 3002,
            ConferenceDevicesGetByIds = 3003,
            ConferenceDeviceDelete = 3004,

            ConferenceDevicesUpdatedEvent = 3100,
            ConferenceDevicesDeletedEvent = 3110,

            VirtualDevicesSet = 3201,
            VirtualDevicesGet = 3202,
            VirtualDevicesDelete = 3204,

            VirtualDevicesUpdatedEvent = 3300,
            VirtualDevicesDeletedEvent = 3310,

            ConferenceSeatsGet = 4001,
            ConferenceSeatsUpdatedEvent = 4100,

            ConferenceRunningMeetingGet = 4202,
            ConferenceRunningMeetingParticipantsGet = 4203,
            ConferenceRunningMeetingParticipantsGet2 = 4204,

            ConferenceInitialDelegateDatabase = 11000,
            ConferenceUpdateDelegateDatabase = 11001,

            ConferenceInitialDelegateDatabase2 = 11002,
            ConferenceUpdateDelegateDatabase2 = 11003,

            ConferenceMicrophoneStateSet = 12000,
            ConferenceRequestListSet = 12001,
            ConferenceActionRemoveAllRequest = 12010,
            ConferenceActionRemoveAllSpeakersAndRequest = 12011,
            ConferenceActionSetMicMode = 12012,
            ConferenceActionSetMicMaxSpeakers = 12013,

            ConferenceActionSetDiscussionTemplate = 21014,
            ConferenceActionGetDiscussionTemplate = 21015,
            ConferenceActionPowerOff = 21016,


            ConferenceSpeakerListEvent = 12100,

            ConferenceReplaceRequestListEvent = 12101,
            ConferenceAddToRequestListEvent = 12102,
            ConferenceRemoveFromRequestListEvent = 12103,
            ConferenceUpdateDelegateDatabaseEvent = 12104,

            ConferenceReplaceRequestListSeatOnlyEvent = 12105,
            ConferenceAddToRequestListSeatOnlyEvent = 12106,
            ConferenceRemoveFromRequestListSeatOnlyEvent = 12107,

            ConferenceVotingSelectedSet = 13000,
            ConferenceVotingStartSet = 13001,
            ConferenceVotingStopSet = 13002,
            ConferenceVotingStartEvent = 13003,
            ConferenceVotingStopEvent = 13004,
            ConferenceVotingIntermediateResultEvent = 13005,

            ConferenceVotingPauseSet = 13006,
            ConferenceVotingPauseEvent = 13007,
            ConferenceVotingResumeSet = 13008,
            ConferenceVotingResumeEvent = 13009,
            ConferenceVotingClearSet = 13010,
            ConferenceVotingClearEvent = 13011,
            ConferenceVotingAddEvent = 13012,
            ConferenceVotingInsertEvent = 13013,

            ConferenceVotingUpdateEvent = 13100,
            ConferenceVotingDeleteEvent = 13101,

            ConferenceAgendaStartSet = 14001,
            ConferenceAgendaStopSet = 14002,
            ConferenceAgendaStartEvent = 14003,
            ConferenceAgendaStopEvent = 14004,
            ConferenceAgendaAddEvent = 14005,

            ConferenceAgendaUpdateEvent = 14007,
            ConferenceAgendaDeleteEvent = 14008,

            ConferenceMeetingStartSet = 15001,
            ConferenceMeetingPrepareSet = 15005,
            ConferenceMeetingStopSet = 15002,
            ConferenceMeetingStartEvent = 15003,
            ConferenceMeetingStopEvent = 15004,

            ConferenceMeetingPrepareStartEvent = 15005,

            ConferenceMeetingStartByNumberEvent = 15006,
            ConferenceMeetingPrepareStartByNumberEvent = 15007,

            ConferenceSystemVotingNotReady = 16000,
            ConferenceSystemVotingReady = 16001,

            ConferenceActiveSpeechtimesSet = 17000,
            ConferenceActiveSpeechtimesGet = 17001,
            ConferenceActiveSpeechtimesUpdateEvent = 17002,

            ConferenceMicEnableSet = 18000,
            ConferenceMicDisableSet = 18001,

            ConferenceDoDragDrop = 18010,

            ControlButtonUpdateEvent = 50000,
            ControlLabelSet = 50001,
            ControlButtonSet = 50002,
            ControlButtonLabelSet = 50003,
            ControlFileImportedData = 50010,

            ChangeHallDisplayControlClient = 50100,
            ChangeHallDisplayGroupClients = 50101,

            HalldisplayGetScreenshotGet = 50200,


            CameraControlSwitchCommandSet = 60000,
            CameraControlSwitchCommandUpdatedEvent = 60002,
            CameraControlSwitchCommandSetFailure = 60010,

            XMLmetadataEvent = 100000,

            Special1 = 100001,
            Special1Subscribe = 100002,

            VotingTemplatesSet = 200000,
            VotingTemplatesGet = 200001,
            VotingTemplatesDelete = 200002,
            VotingTemplatesUpdatedEvent = 200101,
            VotingTemplatesDeletedEvent = 200102,

            LocalStreamsSet = 200200,
            LocalStreamsGet = 200201,
            LocalStreamsUpdatedEvent = 200300,

            DiscussionTempateSet = 200400,
            DiscussionTempateGet = 200401,
            DiscussionTempateDelete = 200402,
            DiscussionTempateUpdatedEvent = 200501,
            DiscussionTempateDeletedEvent = 200502,

            SpeechtTimeTempatesSet = 200600,
            SpeechtTimeTempatesGet = 200601,
            SpeechtTimeTempatesDelete = 200602,
            SpeechtTimeTempatesUpdatedEvent = 200701,
            SpeechtTimeTempatesDeletedEvent = 200702,

            // Message Scroller


            ScrollListSet = 200800,
            ScrollListGet = 200801,
            ScrollListDelete = 200802,
            ScrollListUpdatedEvent = 200901,
            ScrollListDeletedEvent = 200902,

            BrowserInitSettingsSet = 201000,
            BrowserInitSettingsGet = 201001,
            BrowserLiveSet = 201002,

            RaiseAPISoundEvent = 201100,

            CameraProfilesSet = 201200,
            CameraProfilesGet = 201201,
            CameraProfilesDelete = 201202,
            CameraProfilesUpdatedEvent = 201301,
            CameraProfilesDeletedEvent = 201302,

            CameraUiSet = 201400,
            CameraUiDelete = 201402,

            CameraAreasSet = 201600,
            CameraAreasGet = 201601,

            CameraColorConfigurationsSet = 201700,
            CameraColorConfigurationsGet = 201701,

            CamerasPrepositionCamerasSet = 201800,
            CamerasPrepositionCamerasGet = 201801,


            SynopticTempatesGet = 300000,
            SynopticTempatesSet = 300001,
            SynopticTempatesDelete = 300002,


            LegendListGet = 400000,
            LegendListSet = 400001,
            LegendListUpdatedEvent = 400003,

            SeatEntryListSet = 400200,
            SeatEntryListGet = 400201,
            SeatEntryListDelete = 400202,
            SeatEntryListUpdatedEvent = 400203,
            SeatEntryListDeletedEvent = 400204,

            HallDisplayGroupListSet = 400210,
            HallDisplayGroupListGet = 400221,
            HallDisplayGroupListDelete = 400212,
            HallDisplayGroupListUpdatedEvent = 400213,
            HallDisplayGroupListDeletedEvent = 400214,

            UIpasswordListSet = 400300,
            UIpasswordListGet = 400301,

            SynopticLanguageListSet = 400400,
            SynopticLanguageListGet = 400401,


            ServerGenericSettingsSet = 500000,
            ServerGenericSettingsGet = 500001,

            CameraClientsSettingsSet = 500002,
            CameraClientsSettingsGet = 500003,

            CameraControlSettingsSet = 500004,
            CameraControlSettingsGet = 500005,

            ReporterSettingsSet = 500006,
            ReporterSettingsGet = 500007,

            DeviceStatusGet = 500100,

            LicenseInfoGet = 600000,
            LicenseInfoUpdateEvent = 600010,

            GenericStringCommand = 700000,

            AddLogLineToGeneralLog = 700001,


            /// <summary>
            /// Members after this one have no explicit value and take the next integers, so
            /// RestartCameraClient is 1000001 and ForceWindowsUpdate is 1000006. Inserting a member
            /// here shifts every value that follows.
            /// </summary>
            RestartAllApiSoftware = 1000000,
            RestartCameraClient,
            RestartReporter,
            RestartServer,
            RestartMachine,
            ShutdownMachine,
            ForceWindowsUpdate
        }

        /// <summary>
        /// Only the low byte of this value reaches header byte 0, which is enough for all four
        /// values from 1 to 4.
        /// </summary>
        [Serializable]
        [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
        public enum EnumXMLApiMessageType
        {
            Cmd = 1,
            Resp = 2,
            Event = 3,
            ConfEvent = 4
        }

        /// <summary>
        /// Travels inside CommandBase.responseCode, which XmlSerializer writes by member name; a
        /// receiver that meets a name it doesn't know fails with InvalidOperationException while
        /// deserializing.
        /// </summary>
        [Serializable]
        [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
        public enum EnumXMLApiResponseCodes
        {
            OK = 0,
            Error = 1,
            MaxMessageLengthExceeded = 2,
            SendUniqueIdentifierIsZero = 3,
            IncorrectAmount = 4,
            BadFormat = 5,
            NotSupportedByThisAPI = 6,
            RoomServerIsNotConnected = 7,

            MeetingBusyNoChange = 1000,
            MeetingBusyNoDelegateChange = 1001,
            MeetingDelegateNotPartOfDelegateDatabase = 1002,
            MeetingConferenceSystemAPINotReady = 1003,
            MeetingDelegateDoubleGuidFound = 1004,
            MeetingAgendaGuidNotFound = 1005,
            MeetingNotRunning = 1006,

            DelegateIsPartOfActiveMeetingNoChange = 2000,

            VotingNotFound = 2100,
            VotingResultReceivedOnInactiveOrNonVotingSeat = 2101,

            ConferenceSystemDown = 3000,
            DoubleSeatNameDetected = 3001,
            MeetingReporterNotRunning = 4000,
            CamClientNotRunning = 4001,
            RequiresGetBeforeSet = 4002,
            LicenseNotValidOrInactive = 5000,
            LicenseMaxAmountOfDelegatesReached = 5001,
            LicenseGemaltoNotSupported = 5002,

            DongleAPIlicenseOK = 5010,
            DongleAPIlicenseNotAvailable = 5011
        }



        /// <summary>
        /// Frames a body that is already encoded. The result is headerLength + buffer.Length bytes,
        /// header first, and the header's length field counts only the body. A null buffer fails at
        /// buffer.Length before anything is built.
        /// </summary>
        public static byte[] GenerateHeaderAndRawData(EnumXMLApiMessageType msgType, EnumXMLApiCommands type, int CommandArgs, byte[] buffer)
        {
            byte[] header = GenerateHeader(msgType, type, CommandArgs, buffer.Length);

            byte[] ret = new byte[buffer.Length + headerLength]; // header + message

            System.Array.Copy(header, 0, ret, 0, headerLength);
            System.Array.Copy(buffer, 0, ret, headerLength, buffer.Length);

            return ret;
        }


        /// <summary>
        /// Same framing as the byte-array overload, but it first turns obj into compact single-line
        /// XML, so the header length counts the UTF-8 bytes of that XML.
        /// </summary>
        public static byte[] GenerateHeaderAndRawData<T>(EnumXMLApiMessageType msgType, EnumXMLApiCommands type, int CommandArgs, T obj)
        {
            byte[] buffer = SerializeObject<T>(obj, true);

            byte[] header = GenerateHeader(msgType, type, CommandArgs, buffer.Length);

            byte[] ret = new byte[buffer.Length + headerLength]; // header + message

            System.Array.Copy(header, 0, ret, 0, headerLength);
            System.Array.Copy(buffer, 0, ret, headerLength, buffer.Length);

            return ret;
        }



        /// <summary>
        /// Shortcut for a Cmd-typed header; the caller still has to append a body of the stated
        /// length.
        /// </summary>
        public static byte[] GenerateHeaderCmd(EnumXMLApiCommands CmdType, int CommandArgs, int length)
        {
            return GenerateHeader(EnumXMLApiMessageType.Cmd, CmdType, CommandArgs, length);
        }

        /// <summary>
        /// One message-type byte plus three 4-byte fields. Changing this without changing
        /// GenerateHeader breaks framing on both ends.
        /// </summary>
        public const int headerLength = 13;


        /// <summary>
        /// Writes each int least significant byte first. Example: Cmd, KeepAlive, CommandArgs 0 and
        /// length 300 (0x12C) give 01 | 02 00 00 00 | 00 00 00 00 | 2C 01 00 00. A negative
        /// CommandArgs keeps its two's complement bytes, so -1 becomes FF FF FF FF.
        /// </summary>
        public static byte[] GenerateHeader(EnumXMLApiMessageType msgType, EnumXMLApiCommands CmdType, int CommandArgs, int length)
        {
            int _type = (int)CmdType;
            byte[] ret = new byte[headerLength]; // header


            ret[0] = (byte)((int)msgType & 0xff);

            ret[1] = (byte)(_type & 0xff);
            ret[2] = (byte)((_type >> 8) & 0xff);
            ret[3] = (byte)((_type >> 16) & 0xff);
            ret[4] = (byte)((_type >> 24) & 0xff);

            ret[5] = (byte)(CommandArgs & 0xff);
            ret[6] = (byte)((CommandArgs >> 8) & 0xff);
            ret[7] = (byte)((CommandArgs >> 16) & 0xff);
            ret[8] = (byte)((CommandArgs >> 24) & 0xff);

            ret[9] = (byte)(length & 0xff);
            ret[10] = (byte)((length >> 8) & 0xff);
            ret[11] = (byte)((length >> 16) & 0xff);
            ret[12] = (byte)((length >> 24) & 0xff);

            return ret;
        }

        /// <summary>
        /// Reads the whole array as one XML document of type T. Bytes in front of the XML, such as
        /// a frame header, make it fail, so strip them first or use the overload below.
        /// </summary>
        public static T DeserializeObject<T>(byte[] data)
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));

            using (MemoryStream readerStream = new MemoryStream(data))
            {
                return (T)ser.Deserialize(readerStream);
            }
        }

        /// <summary>
        /// Reads count bytes starting at index without copying the array. For a frame, index
        /// headerLength and the count read from bytes 9–12 select exactly the body.
        /// </summary>
        public static T DeserializeObject<T>(byte[] data, int index, int count)
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));

            using (MemoryStream readerStream = new MemoryStream(data, index, count))
            {
                return (T)ser.Deserialize(readerStream);
            }
        }



        /// <summary>
        /// The generic T picks the serializer while o is passed as object. If o is not a T or a
        /// type that serializer knows, Serialize throws InvalidOperationException.
        /// </summary>
        public static byte[] SerializeObject<T>(object o, bool oneline = false)
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));

            byte[] ret;

            // Uses the serializer's own default writer on the stream instead of the compact
            // settings in the other branch.
            if (!oneline)
            {
                using (MemoryStream writerStream = new MemoryStream())
                {
                    ser.Serialize(writerStream, o);
                    ret = writerStream.ToArray();
                }
            }
            else
            {
                using (MemoryStream writerStream = new MemoryStream())
                {
                    // No indentation and no newline rewriting, and UTF8Encoding(false) leaves out
                    // the byte-order mark, so the body starts directly with the XML declaration.
                    XmlWriterSettings settings = new XmlWriterSettings
                    {
                        Indent = false,
                        NewLineHandling = NewLineHandling.None,
                        Encoding = new UTF8Encoding(false)
                    };

                   

                    // The writer has to be disposed before the ToArray call below, because it
                    // buffers output and flushes on dispose; reading the stream earlier can give
                    // truncated XML.
                    using (var writer = XmlWriter.Create(writerStream, settings))
                    {
                        ser.Serialize(writer, o);
                    }

                    ret = writerStream.ToArray();
                }
            }

            return ret;
        }


        /// <summary>
        /// Deep-copies through XML, so only members that XmlSerializer writes survive. XmlIgnore
        /// fields such as CommandBase.localStreamsList come back null, and constructor defaults
        /// fill in anything the XML omits.
        /// </summary>
        public static T XMLclone<T>(object o)
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));

            using (MemoryStream writerStream = new MemoryStream())
            {
                ser.Serialize(writerStream, o);

                // Rewinds after writing; without this, Deserialize would start at the end of the
                // stream and find no XML.
                writerStream.Position=0;
                return (T)ser.Deserialize(writerStream);
                
            }


                
        }


    }
}
