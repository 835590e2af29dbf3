namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    /// <summary>
    /// The whole Voting graph is built by the constructor, so individual results can be added at once.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "VotingActivity", IsNullable = false)]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class VotingActivity : Activity
    {
        [XmlElement("Voting")]
        public VotingObject Voting { get; set; } = new VotingObject();
    }
}
