/*
 * Serializable records for presenter groups and seats, each carrying a ClientTriggerEvents block,
 * plus a container for live speech-time settings. ClientTriggerEvents pairs on/off flags for
 * meeting, agenda and voting events with long ids of matching names, and keeps function keys in
 * three separate lists. Members marked XmlIgnore exist only in memory and return to their defaults
 * after loading.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using NameSpaceMeetingPresenter;

namespace GalmeTo
{
    [System.Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class PresenterGroupEntry
    {
        [XmlAttribute]
        public string GroupName { get; set; } = "";
        [XmlElement("clientTriggerEvents")]
        public ClientTriggerEvents clientTriggerEvents = new ClientTriggerEvents();
        public Guid Id = Guid.NewGuid();
        /// <summary>
        /// Runtime-only, like AfterVoteFinTimer below: neither is written to XML, so both are 0
        /// after loading. StartTemplateId, by contrast, is kept as an attribute.
        /// </summary>
        [XmlIgnore]
        public long CurrentTemplateId = 0;
        [XmlIgnore]
        public int AfterVoteFinTimer = 0;
        [XmlAttribute]
        public long StartTemplateId { get; set; } = 0;
    }

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class SeatEntry2
    {
        [XmlElement]
        public string GroupedName { get; set; } = ""; // the name of the group a seat may be connected to 
        [XmlElement]
        public Guid Id { get; set; } = Guid.NewGuid();

        [XmlElement("clientTriggerEvents")]
        public ClientTriggerEvents clientTriggerEvents = new ClientTriggerEvents();

        [XmlElement]
        public bool Connected { get; set; } = false;
        [XmlElement]
        public bool NORRIRA_Control { get; set; } = false;
        /// <summary>
        /// No initializer, so Name is null on a new seat until set, while GroupedName starts empty.
        /// </summary>
        [XmlElement]
        public string Name { get; set; }
        [XmlElement]
        public bool FollowAgenda { get; set; }
        [XmlElement]
        public long AlternativeStartTemplateID { get; set; } = 0; // Alternative start template for followers
        [XmlElement]
        public Guid SessionChatId { get; set; } = Guid.Empty;

    }

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ClientTriggerEvents
    {
        /// <summary>
        /// Every trigger is an XML attribute, so the whole block sits on a single
        /// clientTriggerEvents element. All the long ids below default to 0.
        /// </summary>
        [XmlAttribute]
        public bool MeetingStopped = false;
        [XmlAttribute]
        public bool MeetingStarted = false;
        [XmlAttribute]
        public bool AgendaStarted = false;
        [XmlAttribute]
        public bool VotingSelected = false;
        [XmlAttribute]
        public bool VotingStarted = false;
        [XmlAttribute]
        public bool VoteStartedMainscreenIsMosaic = false;
        [XmlAttribute]
        public bool VotingStopped = false;
        [XmlAttribute]
        public bool VoteStoppedMainScreenNoMosaicAnymore = false;
        [XmlAttribute]
        public bool AgendaStopped = false;
        [XmlAttribute]
        public bool AfterVoteFinished = false;
        /// <summary>
        /// No initializer, so it starts false like the flags above; AfterVoteFinishedTime starts at
        /// 30 and the screenshot path starts empty.
        /// </summary>
        [XmlAttribute]
        public bool VoteFinishedScreenshot;
        [XmlAttribute]
        public int AfterVoteFinishedTime = 30;

        [XmlAttribute]
        public string VoteFinishedScreenshotPath = "";

        [XmlAttribute]
        public long MeetingStoppedId = 0;
        [XmlAttribute]
        public long MeetingStartedId = 0;
        [XmlAttribute]
        public long AgendaStartedId = 0;
        [XmlAttribute]
        public long VotingSelectedId = 0;
        [XmlAttribute]
        public long VotingStartedId = 0;
        [XmlAttribute]
        public long VotingStoppedId = 0;
        [XmlAttribute]
        public long AfterVoteFinishedId = 0;
        [XmlAttribute]
        public long AgendaStoppedId = 0;
        [XmlAttribute]
        public long SpeakerActivityId = 0;
        /// <summary>
        /// The three lists start empty and are written as repeated sibling elements named
        /// EnableFunctionKey, FunctionKeyName and FuntionKeyTemplateId, each list independent of
        /// the others.
        /// </summary>
        [XmlElement("EnableFunctionKey")]
        public List<bool> EnableFunctionKey = new List<bool>();
        [XmlElement("FunctionKeyName")]
        public List<string> FunctionKeyName = new List<string>();
        [XmlElement("FuntionKeyTemplateId")]
        public List<long> FuntionKeyTemplateId = new List<long>();
    }

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class APILiveSpeechTimeSettings
    {
        public System.Guid guid = System.Guid.NewGuid();
        public string name = "";
        public bool EnableIndividualSpeechTimes = false;
        public bool EnableGroupSpeechTimes = false;
        public bool PauzedSpeechTimes = false;
        public int YellowValue = 0;
        public int RedValue = 0;
        /// <summary>
        /// Each list item is written as its own element, an individual as IndividualsList and a
        /// group as GroupsList, with no wrapper around them.
        /// </summary>
        [XmlElement("IndividualsList")]
        public List<APIdelegateTimes2> individualsList = new List<APIdelegateTimes2>();
        [XmlElement("GroupsList")]
        public List<APIgroupTimes> groupsList = new List<APIgroupTimes>();

        /// <summary>
        /// These flags start false and are serialized with the rest of the type, since nothing in
        /// it is marked XmlIgnore.
        /// </summary>
        public bool EnableIndividualSpeechTimesUpdate = false;
        public bool EnableGroupSpeechTimesUpdate = false;
        public bool PauzeGroupSpeechTimesUpdate = false;
        public bool SpeechtimeYellowDetected = false;
        public bool SpeechtimeRedDetected = false;


    }
}
