/*
 * Groups a seat's two Guid attributes, both starting as Guid.Empty, with its SeatData and
 * Participant child elements. Both children start as new objects, not null, so callers can set
 * fields directly.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class SeatContainer
    {
        [XmlAttribute]
        public Guid guid { get; set; } = Guid.Empty;

        [XmlAttribute]
        public Guid SystemGuid { get; set; } = Guid.Empty;

        [XmlElement("SeatData")]
        public SeatDataObject SeatData { get; set; } = new SeatDataObject();

        [XmlElement("Participant")]
        public ParticipantContainerSimple Participant { get; set; } = new ParticipantContainerSimple();
    }
}
