/*
 * A vote's name, subject and custom-answer flag, all as attributes; the strings start empty and
 * the flag starts false.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class VotingDataObject
    {
        [XmlAttribute]
        public string Name { get; set; } = "";

        [XmlAttribute]
        public string Subject { get; set; } = "";

        [XmlAttribute]
        public bool UsesCustomAnswer { get; set; }
    }
}
