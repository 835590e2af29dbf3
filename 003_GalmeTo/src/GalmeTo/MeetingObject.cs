/*
 * Describes a meeting for XML exchange. MeetingObject holds its identity, flags, descriptive data,
 * sessions and participants, and MeetingDataObject holds the subject, description, times, customer
 * and system identifiers and attached data. Simple values are written as attributes and nested
 * objects as child elements.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class MeetingObject
    {
        [XmlAttribute]
        public Guid guid { get; set; } = Guid.Empty;


        [XmlElement("MeetingData")]
        public MeetingDataObject MeetingData { get; set; } = new MeetingDataObject();

        [XmlElement("Sessions")]
        public SessionsObject Sessions { get; set; } = new SessionsObject();


        /// <summary>
        /// Starts null, unlike MeetingData and Sessions, and is left out of the XML while null.
        /// </summary>
        [XmlElement("Participants")]
        public ParticipantsObject Participants { get; set; }

        [XmlAttribute]
        public int Id { get; set; }

        [XmlAttribute]
        public bool IsDCNMM { get; set; }

        [XmlAttribute]
        public bool IsDemo { get; set; }
    }

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class MeetingDataObject
    {
        [XmlAttribute]
        public string Subject { get; set; } = "";

        [XmlAttribute]
        public string ExtendedAttendanceTime { get; set; } = "";

        [XmlAttribute]
        public string Description { get; set; } = "";

        [XmlAttribute]
        public DateTime DateTime { get; set; } // like "2016-12-01T23:34:10"/>

        /// <summary>
        /// With no initializer, these times hold DateTime.MinValue until they are set.
        /// </summary>
        [XmlAttribute]
        public DateTime PreparedStartTime { get; set; }

        [XmlAttribute]
        public DateTime PreparedEndTime { get; set; }

        [XmlAttribute]
        public string CustomerID { get; set; } = "";

        [XmlAttribute]
        public string SystemName { get; set; } = "";
        /// <summary>
        /// Has no XmlAttribute, so it is written as a child element rather than an attribute.
        /// </summary>
        public Guid SystemGuid { get; set; } = Guid.Empty;

        
        [XmlElement("auxilaryData")]
        public AuxilaryData auxilaryData { get; set; }

        
        [XmlElement("apiDocuments")]
        public APIdocuments apiDocuments { get; set; }
    }
}
