/*
 * An Activity subtype serialized under the root MeetingActivity. It carries the meeting object and
 * writes a streaming flag and the security and adjourned levels as XML attributes; StartStreaming
 * defaults to true.
 */
namespace GalmeTo
{
  using System;
  using System.Reflection;
  using System.Xml.Serialization;

  [Serializable]
  [XmlRoot(ElementName = "MeetingActivity", IsNullable = false)]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class MeetingActivity : Activity
  {
    [XmlElement("Meeting")]
    public MeetingObject Meeting { get; set; } = new MeetingObject();

    [XmlAttribute]
    public bool StartStreaming = true;

    [XmlAttribute]
    public enumMeetingSecurityLevel MeetingSecurityLevel;

    [XmlAttribute]
    public enumMeetingAdjournedLevel MeetingAdjournedLevel;
  }
}
