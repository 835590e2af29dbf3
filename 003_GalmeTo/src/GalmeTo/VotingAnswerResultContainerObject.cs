/*
 * Pairs an AnswerId with its NumberOfCasts count; both are integer attributes that start at zero.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class VotingAnswerResultContainerObject
    {
        [XmlAttribute]
        public int AnswerId { get; set; }

        [XmlAttribute]
        public int NumberOfCasts { get; set; }
    }
}
