// Stand-in for the connect server: the meeting it serves, read from an XML meeting file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using GalmeTo;
using GlobalSharedDataLib.Net.Utilities;

namespace ConnectServer
{
    public class MeetingFile
    {
        public string Subject = "";
        public string HostName = "";
        public Guid HostRoomGuid = Guid.NewGuid();
        public int MaxMicrophones = 1;
        public int VideoSlots = 4;

        [XmlElement("Channel")]
        public List<string> Channels = new List<string>();

        [XmlElement("Invitation")]
        public List<Invitation> Invitations = new List<Invitation>();

        public static MeetingFile Load(string path)
        {
            return Serialization.DeserializeObject<MeetingFile>(File.ReadAllBytes(path));
        }
    }

    /// <summary>
    /// One participant: its data (names, rights, waiting-queue flag, channel number in
    /// Seat.SeatData.RemoteChannelNumber) and the id its invitation carries.
    /// </summary>
    public class Invitation
    {
        [XmlAttribute]
        public Guid RemoteAuthenticationID = Guid.NewGuid();

        public ParticipantContainer Participant = new ParticipantContainer();
    }
}
