// Stand-in for the connect server: what it keeps of one invited participant.
using System;
using GalmeTo;
using GlobalSharedDataLib.GalmeTo.Models;
using GlobalSharedDataLib.GalmeTo.Models.Enums;

namespace ConnectServer
{
    public class Attendee
    {
        public readonly Invitation Invitation;
        public readonly ParticipantContainer Participant;
        public Guid SystemGuid;
        public Guid SessionID;
        public ClientDeviceApp DeviceApp;
        public Link Control;
        public Link Video;
        public bool Joined;
        public byte AudioChannel;
        public byte[] VideoChannels = new byte[6];
        public VideoQuality Quality;
        public bool SharingAudio;
        public int AudioPackets;
        public string Statistics;
        public ConnectClientDeviceStatus DeviceStatus;
        public OneToOneCallClass Call;

        public Attendee(Invitation invitation)
        {
            Invitation = invitation;
            Participant = GalmeToXMLbasedClasses.XMLclone<ParticipantContainer>(invitation.Participant);
        }

        public ParticipantDataObject Data => Participant.ParticipantData;
        public byte Channel => (byte)Participant.Seat.SeatData.RemoteChannelNumber;
        public string Name => $"{Data.FirstName} {Data.LastName}";
    }
}
