/*
 * Holds the per-answer counts. Because XmlElement is on the list, each entry is written as a
 * repeated VotingAnswerResultContainer element with no wrapping list element.
 */
namespace GalmeTo
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class VotingAnswerResultsObject
    {
        [XmlElement("VotingAnswerResultContainer")]
        public List<VotingAnswerResultContainerObject> VotingAnswerResultContainer { get; set; } = new List<VotingAnswerResultContainerObject>();
    }
}
