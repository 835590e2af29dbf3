/*
 * Collects results as repeated IndividualResults elements with no wrapper. VotingResultsObject
 * also names its child IndividualResults, so that element name appears nested twice.
 */
namespace GalmeTo
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class VotingIndividualResultsObject
    {
        [XmlElement("IndividualResults")]
        public List<VotingIndividualResultContainer> IndividualResults { get; set; } = new List<VotingIndividualResultContainer>();
    }
}
