/*
 * An Activity whose XML root is SessionActivity, wrapping a Session element built at construction,
 * along with its SessionData.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot(ElementName = "SessionActivity", IsNullable = false)]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class SessionActivity : Activity
    {
        [XmlElement("Session")]
        public SessionContainer Session { get; set; } = new SessionContainer();
    }
}
