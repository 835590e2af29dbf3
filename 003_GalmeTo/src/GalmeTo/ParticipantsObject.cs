/*
 * Wraps a participant list. XmlElement writes each entry as a repeated ParticipantContainer
 * element with no wrapper, and the list starts empty rather than null.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class ParticipantsObject
	{
		[XmlElement("ParticipantContainer")]
		public List<ParticipantContainer> ParticipantContainer { get; set; } = new List<ParticipantContainer>();
	}
}
