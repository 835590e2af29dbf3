/*
 * Splits results into totals and individual results. Each is a child element created at
 * construction, so a new instance serializes both with their default contents.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class VotingResultsObject
    {
        [XmlElement("VotingTotalResults")]
        public VotingTotalResultsObject VotingTotalResults { get; set; } = new VotingTotalResultsObject();

        [XmlElement("IndividualResults")]
        public VotingIndividualResultsObject IndividualResults { get; set; } = new VotingIndividualResultsObject();
    }
}
