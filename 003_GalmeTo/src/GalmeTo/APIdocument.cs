/*
 * Models documents attached to agendas, votes, delegates and meetings. APIdocuments wraps a list
 * of APIdocument entries, and each entry has an id, text fields, a type, a File string, a sort
 * order and auxiliary data.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class APIdocuments
    {
        /// <summary>
        /// Items are written inline as repeated apiDocumentsList elements; the list starts empty,
        /// not null.
        /// </summary>
        [XmlElement("apiDocumentsList")]
        public System.Collections.Generic.List<APIdocument> apiDocumentsList { get; set; } = new System.Collections.Generic.List<APIdocument>();
    }

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class APIdocument
    {
        /// <summary>
        /// Each document gets a new Guid and an empty AuxilaryData when constructed, while its text
        /// fields start null.
        /// </summary>
        public Guid ID { get; set; } = Guid.NewGuid();
        public string Reference { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string FileName { get; set; }
        public DocumentType Type { get; set; }
        public string File { get; set; }
        public int SortOrder { get; set; }

        [XmlElement("AuxiliaryData")]
        public AuxilaryData AuxiliaryData { get; set; } = new AuxilaryData();
    }
}
