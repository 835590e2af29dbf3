/*
 * Describes one vote as an XML-serializable object: title and subject, answer options, template
 * and type names, identifiers, language and attached data, with translated versions nested in
 * MultiLingualVotes.
 */
namespace GalmeTo
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class APIVote
    {
        public bool UsesCustomAnswer;
        public int CorrectAnswer;
        public int VotingID;
        public bool UseVoteWeigting;

        public string Title { get; set; } = "";
        public string Subject { get; set; } = "";
        public string URL = "";
        public string Template = "Default";
        public string VoteType = "Parliamentary";
        public List<string> VoteAnswers = new List<string>();
        /// <summary>
        /// Defaults to 3 while VoteAnswers starts empty; nothing here keeps the two in step.
        /// </summary>
        public int answers = 3;
        public Guid guid = Guid.NewGuid();
        public string CustomerID = "";
        public string IdOrNumber = "";
        public string language = "eng";

        /// <summary>
        /// Starts null; each translated vote is written as its own MultiLingualVotes element.
        /// </summary>
        [XmlElement("MultiLingualVotes")]
        public List<APIVote> MultiLingualVotes;

        public bool VoteHasStarted;

        [XmlElement("auxilaryData")]
        public AuxilaryData auxilaryData { get; set; }

        [XmlElement("apiDocuments")]
        public APIdocuments apiDocuments { get; set; }
    }
}
