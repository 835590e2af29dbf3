/*
 * Plain data holder for a meeting: host room, participant and remote authentication IDs, an
 * approval flag, host name, meeting ID and subject.
 */
using System;

namespace EasyConfConnectLibV2.Net.Models.Api
{
    public class Meeting
    {
        public Guid HostRoomGuid { get; set; }
        public Guid ParticipantID { get; set; }
        public Guid RemoteAuthenticationID { get; set; }
        public bool Approved { get; set; }

        public string HostName { get; set; }
        public Guid MeetingID { get; set; }
        public string MeetingSubject { get; set; }

    }
}
