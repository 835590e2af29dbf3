/*
 * An Activity subtype that serializes under the root element DiscussionActivity and carries the
 * state of one discussion, created empty by default.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot(ElementName = "DiscussionActivity", IsNullable = false)]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class DiscussionActivity : Activity
    {
        [XmlElement("Discussion")]
        public DiscussionContainer Discussion { get; set; } = new DiscussionContainer();
    }
}
