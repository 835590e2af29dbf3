/*
 * Extends ParticipantContainerSimple with a Seat element, which starts as a new SeatContainer
 * rather than null.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ParticipantContainer : ParticipantContainerSimple
    {
        [XmlElement("Seat")]
        public SeatContainer Seat { get; set; } = new SeatContainer();
    }
}
