/*
 * Holds one agenda item as an XML-serializable data object: its texts, session identifiers,
 * delegate lists, votes, attached documents and auxiliary data. An agenda can nest translated
 * copies of itself in multiLingualAgendas. Fields marked XmlIgnore stay in memory only, so after
 * XML deserialization they hold their initializer values, for example SendToAPI true and
 * AgendaLevel 1.
 */
namespace GalmeTo
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class APIAgenda
    {
        public string Title { get; set; } = "";
        public string Subject { get; set; } = "";
        public string IdOrNumber = "";
        public string URL = "";
        public string discussionTemplate = "";
        public string SPeechTimesTableName = "";

        public int SessionID;

        /// <summary>
        /// A new Guid is made for each instance, and XML deserialization overwrites it only when
        /// the element is present.
        /// </summary>
        public Guid SessionGuid = Guid.NewGuid();

        public string CustomerID = "";

        public string language = "eng";

        /// <summary>
        /// XmlElement on a list writes each translated agenda as a sibling multiLingualAgendas
        /// element with no wrapper; the list starts null, not empty.
        /// </summary>
        [XmlElement("multiLingualAgendas")]
        public List<APIAgenda> multiLingualAgendas;

        public Guid ParentGuid = Guid.Empty;

        [XmlIgnore]
        public bool SendToAPI = true;

        public List<APIDelegate> Delegates = new List<APIDelegate>();

        [XmlIgnore]
        public List<APIDelegate> RebuildedDelegates = new List<APIDelegate>();
        public List<APIDelegate> ManualDelegates = new List<APIDelegate>();
        public List<APIVote> Votes = new List<APIVote>();

        [XmlIgnore]
        public Guid MMdiscussiontemplate = Guid.Empty;

        [XmlIgnore]
        public int AgendaLevel = 1;

        public bool AgendaHasStarted;

        [XmlElement("auxilaryData")]
        public AuxilaryData auxilaryData { get; set; }

        [XmlElement("apiDocuments")]
        public APIdocuments apiDocuments { get; set; }
    }
}
