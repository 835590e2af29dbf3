/*
 * Represents a seat entry whose GUID, active flag, numeric id and name are written as XML
 * elements. It also keeps a connection flag outside XML.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class Seat_Various
	{
		[XmlElement]
		public Guid guid { get; set; } = Guid.NewGuid();


		[XmlElement]
		public bool Active { get; set; } = true;


		/// <summary>
		/// XmlIgnore means a deserialized instance always has true here, set by the parameterless
		/// constructor. The guid is drawn fresh on each construction and is then overwritten on
		/// loading if the element is present.
		/// </summary>
		[XmlIgnore]
		public bool Connected = true;

		public Seat_Various()
		{
			Name = "";
			Id = 0;
			Connected = true;
		}

		public Seat_Various(int Id, string Name, bool Connected)
		{
			this.Name = Name;
			this.Id = Id;
			this.Connected = Connected;
		}

		[XmlElement]
		public int Id { get; set; }

		[XmlElement]
		public string Name { get; set; }
	}
}
