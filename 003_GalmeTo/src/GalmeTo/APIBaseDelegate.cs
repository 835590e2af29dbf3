/*
 * Base person record shared by delegates and technicians: name parts, identity Guids, credentials,
 * language, contact data, photo and hash bytes, plus optional auxiliary data and documents, all
 * serializable to XML. ToString joins the name parts that are not empty to give a display name.
 */
namespace GalmeTo
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Text.Json.Serialization;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class APIBaseDelegate
    {
        public byte[] PhotoContents;

        [XmlElement("hash")]
        public byte[] hash;

        public string FirstName { get; set; } = "";
        public string MiddleName { get; set; } = "";
        public string LastName { get; set; } = "";
        public string Title { get; set; } = "";
        public string CustomerID { get; set; } = "";
        public Guid guid { get; set; } = Guid.NewGuid();
        public Guid UserGuid { get; set; } = Guid.Empty;
        /// <summary>
        /// Unlike UserGuid, which starts as Guid.Empty, this gets a new random Guid for each
        /// instance.
        /// </summary>
        public Guid RemoteAuthenticationGuid { get; set; } = Guid.NewGuid();
        public string UserName { get; set; } = "";
        public string PassWord { get; set; } = "";
        public string DisplayLanguage { get; set; } = "";
        public string Email { get; set; } = "";
        public string Photo = "";
        public bool AllowRemoteParticipation { get; set; } = true;

        public APIBaseDelegate()
        {
        }

        /// <summary>
        /// The bytes reach XML once, through the hash field; this property only wraps that same
        /// field and is skipped by both serializers.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public byte[] Hash
        {
            get { return this.hash; }
            set { this.hash = value; }
        }

        
        [XmlElement("auxilaryData")]
        public AuxilaryData auxilaryData { get; set; }

        
        [XmlElement("apiDocuments")]
        public APIdocuments apiDocuments { get; set; }

        /// <summary>
        /// Joins first, middle and last name with single spaces after dropping null or empty parts,
        /// so FirstName "", MiddleName null and LastName "Lee" give "Lee", and all three empty give
        /// an empty string.
        /// </summary>
        public override string ToString()
        {
            List<string> stringList = new List<string>()
                                                          {
                                                              this.FirstName,
                                                              this.MiddleName,
                                                              this.LastName
                                                          };

            // Initality a delegate has a firstName set to "". This is going to be visible in BallotPCs, so remove it here. 
            stringList.RemoveAll(s => s == null || s == "");

            var ret = string.Join(" ", stringList.ToArray());

            return ret;
        }
    }
}
