/*
 * One answer option written as attributes: an integer Id starting at zero, and its text, which
 * starts empty.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class VotingAnswerContainerObject
    {
        [XmlAttribute]
        public int Id { get; set; }

        [XmlAttribute]
        public string AnswerText { get; set; } = "";
    }
}
