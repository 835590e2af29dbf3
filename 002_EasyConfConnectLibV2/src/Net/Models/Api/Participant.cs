/*
 * Data holder for one participant: name parts, online state, raised-hand and microphone request
 * state with their sort numbers, screen share request, role flags and a video channel.
 */
using GlobalSharedDataLib.GalmeTo.Models.Enums;
using System;
using System.Linq;

namespace EasyConfConnectLibV2.Net.Models.Api
{
    public class Participant
    {
        public Guid ID { get; set; }

        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }

        /// <summary>
        /// Joins only the non-blank name parts with single spaces; for example "Ana", null, "Lee"
        /// gives "Ana Lee", and all blank parts give an empty string.
        /// </summary>
        public string Name => string.Join(
            separator: " ",
            values: new[] { FirstName, MiddleName, LastName }
                            .Where(s => !string.IsNullOrWhiteSpace(s)));
        public bool IsOnline { get; set; }
        public bool RaiseHandStatus { get; set; }
        public int RaiseHandListSort { get; set; }
        public RequestStatus MicrophoneStatus { get; set; }
        public int MicrophoneStatusListOrder { get; set; }
        public RequestStatus ScreenShareStatus { get; set; }
        public bool IsTechnician { get; set; }
        public bool InWaitingList { get; set; }
        public bool IsRemoteDelegate { get; set; }
        public bool IsManage { get; set; }
        public int VideoChannel { get; set; }

        /// <summary>
        /// Returns the joined Name rather than the type name.
        /// </summary>
        public override string ToString() => Name;
    }
}
