/*
 * Holds the texts for one language, used for vote answers, vote status and outcome marks. Every
 * member is a string serialized as an XML attribute, so a whole language fits on a single element.
 * The defaults are English texts plus check, cross and equals marks.
 */
using System;
using System.Reflection;
using NameSpaceMeetingPresenter;
namespace GalmeTo
{
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class InternationalAnswers
    {
        /// <summary>
        /// Language tag, "eng" by default; changing it does not change the texts below, which must
        /// be replaced separately.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string LanguangeName { get; set; } = "eng";
        [System.Xml.Serialization.XmlAttribute]
        public string Answer1 { get; set; } = "Yes"; // eng
        [System.Xml.Serialization.XmlAttribute]
        public string Answer2 { get; set; } = "No"; // eng
        [System.Xml.Serialization.XmlAttribute]
        public string Answer3 { get; set; } = "Abstain";// eng
        [System.Xml.Serialization.XmlAttribute]
        public string Answer4 { get; set; } = "DNPV";// eng
        /// <summary>
        /// Answer5 and Answer6 start empty, so only the first four answers have default text.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string Answer5 { get; set; } = "";
        [System.Xml.Serialization.XmlAttribute]
        public string Answer6 { get; set; } = "";
        [System.Xml.Serialization.XmlAttribute]
        public string Voted { get; set; } = "Voted"; // eng
        [System.Xml.Serialization.XmlAttribute]
        public string NotVoted { get; set; } = "Not Voted"; //eng
        [System.Xml.Serialization.XmlAttribute]
        public string Welcome { get; set; } = "Welcome"; //eng
        [System.Xml.Serialization.XmlAttribute]
        public string I_Floor { get; set; } = "Floor";// eng
        /// <summary>
        /// Outcome marks default to symbols rather than words: a check for Aproved, a cross for
        /// Rejected and an equals sign for SameYesNo.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string Aproved { get; set; } = "✓"; //eng
        [System.Xml.Serialization.XmlAttribute]
        public string Rejected { get; set; } = "✗";//eng
        [System.Xml.Serialization.XmlAttribute]
        public string SameYesNo { get; set; } = "="; // eng
        [System.Xml.Serialization.XmlAttribute]
        public string QuorumMet { get; set; } = "✓";// eng
        [System.Xml.Serialization.XmlAttribute]
        public string QuorumNotMet { get; set; } = "✗";// eng
        /// <summary>
        /// The S_ outcome set reuses the same two marks: a check for both positive outcomes, and a
        /// cross for both negative outcomes and for S_NoMajority.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string S_AllPositive { get; set; } = "✓";
        [System.Xml.Serialization.XmlAttribute]
        public string S_MostPositive { get; set; } = "✓";
        [System.Xml.Serialization.XmlAttribute]
        public string S_AllNegative { get; set; } = "✗";
        [System.Xml.Serialization.XmlAttribute]
        public string S_MostNegative { get; set; } = "✗";
        [System.Xml.Serialization.XmlAttribute]
        public string S_NoMajority { get; set; } = "✗";
    }
}
