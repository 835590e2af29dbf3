/*
 * Describes a participant as XML attributes. The name parts start as empty strings rather than
 * null, and the presence, waiting-queue, manage-rights and voting flags start false.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ParticipantDataObject
    {
        /// <summary>
        /// With empty-string defaults, a new object writes these attributes even before any name is
        /// set.
        /// </summary>
        [XmlAttribute]
        public string FirstName { get; set; } = "";

        [XmlAttribute]
        public string MiddleName { get; set; } = "";

        [XmlAttribute]
        public string LastName { get; set; } = "";

        [XmlAttribute]
        public bool Present { get; set; }

        [XmlAttribute]
        public bool InWaitingQueue { get; set; }

        [XmlAttribute]
        public bool ManageRights { get; set; }

        [XmlAttribute]
        public bool VotingAuthorisation { get; set; }
    }
}
