/*
 * Holds four connection status values, each taken from the same nested enum, and a list of seat
 * status entries that XmlSerializer writes as repeated seatConnectionStatus elements.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;

namespace GalmeTo
{


    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ConferenceSeatsConnectionStatus
    {
        public ConferenceSeatsConnectionStatus()
        {
        }


        public enum EnumXMLapiDicentisWiredConnectionStatus
        {
            NoLicense,
            NotConnected,
            Connected,
            ConnectedNoOIlicense,
            NoManageRights,
            NoUserAdminRights

        }

        /// <summary>
        /// An unset property holds NoLicense, the enum's zero member, and is written by member
        /// name.
        /// </summary>
        public EnumXMLapiDicentisWiredConnectionStatus DCNng { get; set; }


        public EnumXMLapiDicentisWiredConnectionStatus CCS1000 { get; set; }


        public EnumXMLapiDicentisWiredConnectionStatus DicentisWireless { get; set; }


        public EnumXMLapiDicentisWiredConnectionStatus DicentisWired { get; set; }


        [XmlElement("seatConnectionStatus")]
        public List<SeatConnectionStatus> seatConnectionStatus;
    }
}
