/*
 * Holds speech-time settings and the speech times of each participant for XML exchange.
 * SpeechTimeObject keeps the on/off flags and restart value as attributes and a Guid list as
 * elements. SpeechtimeContainerList wraps the entries for each participant, and each
 * SpeechtimeContainer ties a participant Guid to that participant's own, group and initial times
 * and to how often they have spoken.
 */
namespace GalmeTo
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class SpeechTimeObject
    {
        [XmlElement("speechtimeContainerList")]
        public SpeechtimeContainerList speechtimeContainerList { get; set; } = new SpeechtimeContainerList();

        [XmlAttribute]
        public bool IndividualSpeechTimeEnabled;

        [XmlAttribute]
        public bool GroupSpeechTimeEnabled;

        [XmlAttribute]
        public bool SpeechTimePauzed;

        [XmlAttribute]
        public bool SpeechTimersCountUp;

        [XmlAttribute]
        public bool SpeechTimersRestart;

        [XmlAttribute]
        public int SpeechTimersRestartValue;

        [XmlAttribute]
        public bool DisableMicroAtZero;

        /// <summary>
        /// Each Guid is written inline as its own RTSlist element.
        /// </summary>
        [XmlElement("RTSlist")]
        public List<Guid> RTSlist = new List<Guid>();

        /// <summary>
        /// Not serialized, so it is back to Guid.Empty after reading XML.
        /// </summary>
        [XmlIgnore]
        public Guid guid { get; set; } = Guid.Empty;

    }
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class SpeechtimeContainerList
    {
        [XmlElement("speechtimeContainerCollection")]
        public List<SpeechtimeContainer> speechtimeContainerCollection { get; set; } = new List<SpeechtimeContainer>();
    }

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class SpeechtimeContainer
    {
        [XmlAttribute]
        public Guid ParticipantID { get; set; } = Guid.Empty;

        /// <summary>
        /// These -1 defaults stay when an attribute is missing from the XML.
        /// </summary>
        [XmlAttribute]
        public int SpeechTime { get; set; } = -1;

        [XmlAttribute]
        public int GroupSpeechTime { get; set; } = -1;

        [XmlAttribute]
        public int InitialSpeechTime { get; set; } = -1;

        [XmlAttribute]
        public bool SpeechtimeDisabled { get; set; }

        [XmlAttribute]
        public int AmountOfTimesSpoken { get; set; }

        public SpeechtimeContainer()
        {
        }

        /// <summary>
        /// The parameter order differs from the property order: new SpeechtimeContainer(id, 120,
        /// 300, false, 2, 180) sets SpeechTime 120, GroupSpeechTime 300, SpeechtimeDisabled false,
        /// AmountOfTimesSpoken 2 and InitialSpeechTime 180.
        /// </summary>
        public SpeechtimeContainer(Guid id, int Persontime, int Grouptime, bool SpeechtimeDisabled, int TimesSpokenAmount, int InitialSpeechTime)
        {
            this.ParticipantID = id;
            this.SpeechTime = Persontime;
            this.GroupSpeechTime = Grouptime;
            this.SpeechtimeDisabled = SpeechtimeDisabled;
            this.AmountOfTimesSpoken = TimesSpokenAmount;
            this.InitialSpeechTime = InitialSpeechTime;
        }
    }
}
