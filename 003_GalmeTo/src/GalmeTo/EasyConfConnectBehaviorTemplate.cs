/*
 * A named set of behaviour switches for remote participants, with a random guid for each new
 * instance. Chat and the two remote-technician room audio and video options start enabled, and the
 * rest start disabled.
 */
using System;
using System.Reflection;

namespace GalmeTo
{
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class EasyConfConnectBehaviorTemplate
    {
        public string TemplateName { get; set; } = "";
        public bool RemoteDelegatesRequireManualApproval = false;
        public bool RemoteDelegatesEnterWaitingQueue = false;//latetocomers waiting room
        public bool UseFixedSeatName = false;
        public bool RemoteTechnicianCanListenToRoomAudio = true;
        public bool RemoteTechnicianCanSeeRoomVideo = true;
        public bool AllowRemoteMicrphoneOperatorControl = false;
        public bool RaiseHandsMicActiveRemovesFromList = false;
        public bool ChatEnabled = true;
        public Guid guid = Guid.NewGuid();
    }
}
