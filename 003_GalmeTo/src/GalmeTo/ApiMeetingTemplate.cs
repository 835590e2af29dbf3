/*
 * Pairs a meeting template's name and references with a nested block of meeting-preparation
 * settings. The nested object is created along with the template, so it is never null on a new
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using NameSpaceMeetingPresenter;

namespace GalmeTo
{
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ApiMeetingTemplate
    {
        /// <summary>
        /// Written as an element named meetingPreprationSettings, and XML loading replaces the
        /// default object with the stored one.
        /// </summary>
        [System.Xml.Serialization.XmlElement("meetingPreprationSettings")]
        public APIMeetingPreprationSettings meetingPreprationSettings = new APIMeetingPreprationSettings();
        public bool UsesMeetingPreprationSettings { get; set; } = true;
        public string TemplateName { get; set; } = "";
        /// <summary>
        /// Starts as Guid.Empty rather than a random value, so a new template has no identity until
        /// a caller assigns one.
        /// </summary>
        public Guid guid { get; set; } = Guid.Empty;
        public Guid SpeechtimeTemplate { get; set; } = Guid.Empty;
        public string discussionTemplate { get; set; } = "";
        public ApiMeetingTemplate() { }
    }
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class APIMeetingPreprationSettings
    {
        /// <summary>
        /// Enum members without an initializer start at the enum's zero value, and bools without
        /// one start false. Only the listed defaults differ, such as 15 for ExtendedAttendanceTime
        /// and AllowAutoPrepareMeetingMinutes.
        /// </summary>
        public EnumAPIloginMode apiLoginMode { get; set; }
        public bool StartStreaming { get; set; } = true;
        public bool AutoStartStopRecording { get; set; } = true;
        public EnumMMuserMode MMuserMode { get; set; }
        public EnumDicentisMode dicentisMode { get; set; }
        public bool RememberSeatChanges { get; set; }
        public bool RememberSpeechTimesAtEndOfMeeting { get; set; }
        public bool DragDropRememberOriginalSeats { get; set; }
        public bool AutoStartFirstAgenda { get; set; }
        public bool AutoStartThisMeeting { get; set; }
        public bool VotingAutoIncrements { get; set; }
        public bool SubtractAgendaFromMeetingTimes { get; set; }
        public bool AllowExtendedAttendace { get; set; }
        public int ExtendedAttendanceTime { get; set; } = 15;
        public bool AllowAutoPrepareMeeting { get; set; }
        public int AllowAutoPrepareMeetingMinutes { get; set; } = 15;
        public bool ForeceMeetingReStart { get; set; }

        public bool AutoDetectSubAgendasInExcel { get; set; }

        public bool RequestListSortOnAmountOfTimeSpoken { get; set; }

        public bool RequestListRememberTimesSpokenPerAgenda { get; set; }

        /// <summary>
        /// Each speech time is paired with a Use flag, and all three times start at 0 with their
        /// flags false.
        /// </summary>
        public bool UsePrimarySpeechTime { get; set; }
        public int PrimarySpeechTime { get; set; }

        public bool UseSecondarySpeechTime { get; set; }
        public int SecondarySpeechTime { get; set; }

        public bool UseReponsepeechTime { get; set; }
        public int ResponseSpeechTime { get; set; }

        public bool ResponseTimeReducesSpeechtime { get; set; }

        public bool AllowDelegateImportFromApimeeting { get; set; }

        public bool ResetApiMeetingDelegatesAtStartOfMeeting { get; set; }

        /// <summary>
        /// Starts as an empty list, so callers can add entries without a null check.
        /// </summary>
        public List<string> CustomStringsFromProfile { get; set; } = new List<string>();




    }
}
