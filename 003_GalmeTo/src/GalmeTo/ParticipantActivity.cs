/*
 * Extends Activity with one Participant child element and uses ParticipantActivity as its XML root
 * name. The participant container is created eagerly, so it is non-null on a new instance.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace GalmeTo
{
	[Serializable]
	[XmlRoot(ElementName = "ParticipantActivity", IsNullable = false)]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class ParticipantActivity : Activity
	{
		[XmlElement("Participant")]
		public ParticipantContainer Participant { get; set; } = new ParticipantContainer();
	}
}
