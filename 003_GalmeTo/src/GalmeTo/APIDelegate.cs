/*
 * Extends the base person record with meeting settings for a delegate: seat, group, region, voting
 * and microphone rights, vote weight, speech time, card and fingerprint ids, and a PIN. The
 * constructor resets most text fields to empty strings and fixes a few defaults. ToString builds a
 * display name, and ConsiderEqual decides whether two delegates describe the same person by
 * comparing names, title, group and country.
 */
namespace GalmeTo
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class APIDelegate : APIBaseDelegate
    {
        public bool Priority;
        public bool VIP;
        public int SpeechTime;
        public int CardCode { get; set; }
        public int FingerprintId { get; set; }
        public string Country { get; set; } = "";
        public string GroupName { get; set; } = "";
        public string NFCidstring2 { get; set; } = "";

        public string Region { get; set; } = "";

        public string SeatName { get; set; } = "";

        public Guid SeatGuid { get; set; } = Guid.Empty;

        public bool AllowVote { get; set; } = true;

        public bool AllowMike { get; set; } = true;

        public int VoteWeight { get; set; } = 1;

        /// <summary>
        /// The constructor replaces the initializer value -1 with 11111, so a new delegate, and one
        /// read from XML without a Pin element, holds 11111.
        /// </summary>
        public int Pin = -1;
        public int PersonPrioNr = 1;
        public string specialSpeakerName = "Speaker";
        /// <summary>
        /// Fields marked XmlIgnore are not written to XML and come back with their initial values
        /// after a round trip.
        /// </summary>
        [XmlIgnore]
        public string DragDropRememberedSeatName = "";
        [XmlIgnore]
        public Guid UserGroupGuid = Guid.Empty;
        public int UserIntID { get; set; }

        public bool DisableSpeechTime { get; set; }

        public bool UsesOwnSpeechTime { get; set; }

        public bool SpecialExlcudeVote { get; set; }
        [XmlIgnore]
        public bool IsRemoteWaitingListManager = false;

        public bool Manage { get; set; }

        public APIDelegate()
        {
            this.LastName = "";
            this.CardCode = 0;
            this.SeatName = "";
            this.GroupName = "";
            this.FirstName = "";
            this.MiddleName = "";
            this.Title = "";
            this.AllowVote = true;
            this.Photo = "";
            this.AllowMike = true;
            this.VoteWeight = 1;
            this.Country = "";
            this.Pin = 11111;
            // PhotoContents starts as a one-byte array rather than null.
            this.PhotoContents = new byte[1];
            this.DisplayLanguage = "";
            this.SpeechTime = 0;
            this.UserName = "";
        }
        /// <summary>
        /// Uses the same joining rule as the base ToString, so a delegate with only LastName "Lee"
        /// shows as "Lee".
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

        /// <summary>
        /// Compares six text fields with the invariant culture, ignoring case, and does not look at
        /// guids, seat, card or rights, so "ann" and "ANN" with the other fields equal count as the
        /// same person even when their guid values differ. another must not be null; a null field
        /// on this instance throws, while a null field on another only gives false.
        /// </summary>
        public bool ConsiderEqual(APIDelegate another)
        {
            var result =
                this.FirstName.Equals(another.FirstName, StringComparison.InvariantCultureIgnoreCase) &&
                this.MiddleName.Equals(another.MiddleName, StringComparison.InvariantCultureIgnoreCase) &&
                this.LastName.Equals(another.LastName, StringComparison.InvariantCultureIgnoreCase) &&
                this.Title.Equals(another.Title, StringComparison.InvariantCultureIgnoreCase) &&
                this.GroupName.Equals(another.GroupName, StringComparison.InvariantCultureIgnoreCase) &&
                this.Country.Equals(another.Country, StringComparison.InvariantCultureIgnoreCase);

            return result;
        }
    }
}
