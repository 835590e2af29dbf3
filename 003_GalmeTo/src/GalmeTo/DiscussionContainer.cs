/*
 * Holds the state of one discussion: microphone data, several participant lists that are each a
 * DiscussionListContainer, and an Id attribute. Every list is created empty except RaiseHandsList.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class DiscussionContainer
    {
        [XmlElement("DiscussionData")]
        public DiscussionDataObject DiscussionData { get; set; } = new DiscussionDataObject();

        [XmlElement("ActiveList")]
        public DiscussionListContainer ActiveList { get; set; } = new DiscussionListContainer();

        [XmlElement("RequestList")]
        public DiscussionListContainer RequestList { get; set; } = new DiscussionListContainer();

        /// <summary>
        /// Unlike the other lists this one starts null, so callers must check it before use; while
        /// null it is left out of the XML.
        /// </summary>
        [XmlElement("RaiseHandsList")]
        public DiscussionListContainer RaiseHandsList { get; set; }

        [XmlElement("ResponseList")]
        public DiscussionListContainer ResponseList { get; set; } = new DiscussionListContainer();

        [XmlElement("ActiveResponseList")]
        public DiscussionListContainer ActiveResponseList { get; set; } = new DiscussionListContainer();

        [XmlElement("SpecialEquipmentList")]
        public DiscussionListContainer SpecialEquipmentList { get; set; } = new DiscussionListContainer();

        [XmlAttribute]
        public int Id { get; set; }
    }
}
