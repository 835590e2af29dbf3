/*
 * Seat state as XML attributes: microphone and screen-share flags, the conference type and a
 * remote channel number. Each starts at its type's default: false, enum value zero, or 0.
 */
namespace GalmeTo
{
    using System;
    using System.Reflection;
    using System.Xml.Serialization;

    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class SeatDataObject
    {
        [XmlAttribute]
        public bool MicrophoneActive { get; set; }

        [XmlAttribute]
        public EnumConferenceType ConferenceType { get; set; }

        [XmlAttribute]
        public int RemoteChannelNumber { get; set; }

        [XmlAttribute]
        public bool IsSharingScreen { get; set; }
    }
}
