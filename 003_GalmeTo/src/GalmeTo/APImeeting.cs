namespace GalmeTo
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml.Serialization;

    /// <summary>
    /// Meeting definition. Like APIAgenda and APIVote, it nests translations of itself.
    /// </summary>
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class APImeeting
    {
        public string Title { get; set; } = "";
        public string Subject { get; set; } = "";
        public string language = "eng";

        [XmlElement("multiLingualMeetings")]
        public List<APImeeting> multiLingualMeetings;
    }
}
