/*
 * Describes a conference seat or device for XML exchange: connection state, name, seat type,
 * identifiers, and signal and battery levels. It also holds links to an assigned participant and a
 * local object that exist at run time only. The three constructors differ in where the guid and
 * the device id come from.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ApiConferenceSeat
    {
        [XmlElement]
        public EnumConferenceType conferenceType;
        [XmlElement]
        public bool Connected { get; set; }

        [XmlElement]
        public string Name { get; set; }

        [XmlElement]
        public string SeatType { get; set; }

        [XmlElement]
        public Guid guid { get; set; }

        [XmlElement]
        public string ConferenceDeviceId { get; set; }

        [XmlElement]
        public int SignalLevel { get; set; }

        [XmlElement]
        public int Batterylevel { get; set; }
        public AuxilaryData auxilaryData { get; set; }

        /// <summary>
        /// Not written to XML, so these links are lost on a round trip.
        /// </summary>
        [XmlIgnore]
        public ParticipantContainer assignedParticipant;
        [XmlIgnore]
        public Object LocalObject;

        /// <summary>
        /// Both guid and ConferenceDeviceId get new random values, with the device id stored as the
        /// string form of a Guid.
        /// </summary>
        public ApiConferenceSeat()
        {
            Name = "";
            SeatType = "Delegate";
            Connected = false;
            guid = Guid.NewGuid();
            ConferenceDeviceId = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Keeps the given guid but still creates a new random device id.
        /// </summary>
        public ApiConferenceSeat(Guid Guid, string Name, bool Connected)
        {
            this.Name = Name;
            this.SeatType = "Delegate";
            this.Connected = Connected;
            this.guid = Guid;
            this.ConferenceDeviceId = Guid.NewGuid().ToString();

        }

        /// <summary>
        /// Takes the device id from the caller and sets guid to Guid.Empty, so every seat built
        /// this way has the same guid until one is assigned.
        /// </summary>
        public ApiConferenceSeat(string SeatName, string ConferenceDeviceId, bool Connected, string SeatType = "Delegate")
        {
            this.SeatType = SeatType;
            this.Name = SeatName;
            this.Connected = Connected;
            this.ConferenceDeviceId = ConferenceDeviceId;
            this.guid = Guid.Empty;
        }
    }
}
