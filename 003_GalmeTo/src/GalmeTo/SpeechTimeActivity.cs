/*
 * An Activity subtype serialized under the root SpeechTimeActivity that carries the speech-time
 * settings and the times for each participant, created empty.
 */
namespace GalmeTo
{
  using System;
  using System.Reflection;
  using System.Xml.Serialization;

  [Serializable]
  [XmlRoot(ElementName = "SpeechTimeActivity", IsNullable = false)]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class SpeechTimeActivity : Activity
  {
    [XmlElement("SpeechTimes")]
    public SpeechTimeObject SpeechTimes { get; set; } = new SpeechTimeObject();
  }
}
