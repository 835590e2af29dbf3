/*
 * Holds the answer options, written as repeated AnswerContainer elements without a wrapper. The
 * list starts empty, not null.
 */
namespace GalmeTo
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class VotingAnswersObject
    {
        [XmlElement("AnswerContainer")]
        public List<VotingAnswerContainerObject> AnswerContainer { get; set; } = new List<VotingAnswerContainerObject>();
    }
}
