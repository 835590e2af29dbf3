/*
 * Vote totals as attributes: the cast count, authorized present participants who did not vote, and
 * quorum and majority as text. The per-answer counts sit in a VotingAnswerResults child, built at
 * construction.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class VotingTotalResultsObject
    {
        [XmlAttribute]
        public int TotalCastedVotes { get; set; }

        [XmlAttribute]
        public int NumberOfAuthorizedPresentParticipantsWithoutVote { get; set; }

        [XmlAttribute]
        public string QuorumText { get; set; } = "";

        [XmlAttribute]
        public string MajorityText { get; set; } = "";

        [XmlElement("VotingAnswerResults")]
        public VotingAnswerResultsObject VotingAnswerResults { get; set; } = new VotingAnswerResultsObject();
    }
}
