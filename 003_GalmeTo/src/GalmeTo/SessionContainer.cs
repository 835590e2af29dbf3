/*
 * Wraps one SessionData element, created with the container, so callers can set its fields without
 * checking for null.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class SessionContainer
    {
        [XmlElement("SessionData")]
        public SessionDataObject SessionData { get; set; } = new SessionDataObject();
    }
}
