/*
 * Records a participant's state compactly: a presence flag, a GUID written as an XML attribute,
 * and three speech-time counters that all start at -1.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class CompressedParticipant
	{
		public bool Present;

		[XmlAttribute]
		public Guid guid { get; set; } = Guid.Empty;


		public int RemainingSpeechTime = -1;

		public int InitialSpeechTime = -1;

		public int RemainingGroupSpeechTime = -1;
	}
}
