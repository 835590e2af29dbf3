/*
 * The root of a vote: a guid attribute starting as Guid.Empty, then the Answers, VotingData and
 * VotingResults elements. All of them are constructed up front, so a new VotingObject already
 * holds the whole empty graph down to the result lists.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class VotingObject
    {
        [XmlAttribute]
        public Guid guid { get; set; } = Guid.Empty;

        [XmlElement("Answers")]
        public VotingAnswersObject Answers { get; set; } = new VotingAnswersObject();

        [XmlElement("VotingData")]
        public VotingDataObject VotingData { get; set; } = new VotingDataObject();

        [XmlElement("VotingResults")]
        public VotingResultsObject VotingResults { get; set; } = new VotingResultsObject();
    }
}
