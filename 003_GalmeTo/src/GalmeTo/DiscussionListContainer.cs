/*
 * Wraps a participants object so that every discussion list serializes the same way, and holds the
 * microphone-count data.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class DiscussionListContainer
    {
        [XmlElement("Participants")]
        public ParticipantsObject Participants { get; set; } = new ParticipantsObject();
    }

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class DiscussionDataObject
    {
        /// <summary>
        /// Defaults to -1 and keeps that value when the attribute is missing from the XML.
        /// </summary>
        [XmlAttribute]
        public int NumberOfActiveMicrophones { get; set; } = -1;
    }
}
