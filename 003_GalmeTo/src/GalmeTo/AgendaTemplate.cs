/*
 * Holds one named set of microphone and request-list settings for an agenda item, with no
 * behaviour of its own. Each new instance gets its own random guid, and the counts and flags start
 * at the values given in their initializers.
 */
using System;
using System.Reflection;

namespace GalmeTo
{
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class AgendaTemplate
    {
        /// <summary>
        /// A public field rather than a property, but XML serialization writes it all the same. A
        /// loaded value replaces the random one made at construction.
        /// </summary>
        public Guid guid = Guid.NewGuid();
        public string TemplateName { get; set; } = "";
        public int NumberOfOpenMicrophones { get; set; } = 2;
        public int MaximumNumberOfRequests { get; set; } = 20;
        public EnumDiscussionMode MicroControlMode { get; set; } = EnumDiscussionMode.OpenMode;
        public int AttentionTone { get; set; } = 2;
        public int MaximumNumberOfResposeRequests { get; set; } = 3;
        public bool AllowCancelRequest { get; set; } = true;
        public bool AllowMicrophoneOff { get; set; } = true;
        public bool AmbientMicrohpone { get; set; } = true;
        public bool AutomaticMicrphoneOff { get; set; } = false;
        public bool SwitchMicrosOffAfterShift { get; set; } = true;
        public bool CancelAllSpeakersAndRequests { get; set; } = false;
        public bool BlinkActiveMic1Minute { get; set; } = false;
    }
}
