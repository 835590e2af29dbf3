/*
 * One individual result: an AnswerId attribute and a Participant element, a ParticipantContainer
 * that also carries its Seat.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class VotingIndividualResultContainer
    {
        [XmlAttribute]
        public int AnswerId { get; set; }

        [XmlElement("Participant")]
        public ParticipantContainer Participant { get; set; } = new ParticipantContainer();
    }
}
