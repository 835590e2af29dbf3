/*
 * Stores options for automatic report printing: which events trigger a print, the copy count,
 * collation and duplex. All of these are written as XML attributes, and the printer configuration
 * is carried as a byte array element.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class AutoPrintSettings
	{
		[XmlAttribute]
		public bool reportEndOfMeeting { get; set; } = true;


		[XmlAttribute]
		public bool reportEndOfVoting { get; set; } = true;


		[XmlAttribute]
		public int PrinterAmountOfCopies { get; set; } = 1;


		public AutoPrintSettings()
		{
		}

		[XmlAttribute]
		public bool PrinterCollate { get; set; }

		/// <summary>
		/// XmlIgnore keeps this out of XML, so only printerSettingsBinary is persisted; a value
		/// held only here does not survive an XML save and reload.
		/// </summary>
		[XmlIgnore]
		public object printerSettings { get; set; }

		[XmlElement("printerSettingsBinary")]
		public byte[] printerSettingsBinary { get; set; }

		[XmlAttribute]
		public bool PrinterUseDuplex { get; set; }

		[XmlAttribute]
		public bool AttendanceReportEndOfMeeting { get; set; }
	}
}
