/*
 * Session subject and description as XML attributes, both starting empty so new objects still
 * write them.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class SessionDataObject
    {
        [XmlAttribute]
        public string Subject { get; set; } = "";

        [XmlAttribute]
        public string Description { get; set; } = "";
    }
}
