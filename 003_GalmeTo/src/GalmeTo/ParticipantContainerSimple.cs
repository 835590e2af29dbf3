/*
 * Holds a lighter participant record: its own GUID, a person GUID and an Id as XML attributes,
 * with participant data and group as eagerly created child elements. ConferenceDelegateGuid is
 * XmlIgnore'd, so it is Guid.Empty after an XML round trip.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class ParticipantContainerSimple
	{
		[XmlAttribute]
		public Guid guid { get; set; } = Guid.Empty;


		[XmlAttribute]
		public Guid Personguid { get; set; } = Guid.Empty;


		[XmlElement("ParticipantData")]
		public ParticipantDataObject ParticipantData { get; set; } = new ParticipantDataObject();


		[XmlElement("Group")]
		public ParticipantGroup Group { get; set; } = new ParticipantGroup();


		[XmlIgnore]
		public Guid ConferenceDelegateGuid { get; set; } = Guid.Empty;


		[XmlAttribute]
		public int Id { get; set; }
	}
}
