namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    /// <summary>
    /// Base of every activity message. The statics name the system that builds envelopes
    /// (CommandBase copies them at construction).
    /// </summary>
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public abstract class Activity
    {
        public static string GlobalActivitySystemName = "";
        public static Guid GlobalActivitySystemGuid = Guid.Empty;
        public static string GlobalSoftwareVersion = "";

        [XmlAttribute]
        public EnumActivityType Type { get; set; }
    }
}
