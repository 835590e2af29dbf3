/*
 * Holds options for automatic report generation, written as XML attributes. It covers which
 * meeting events trigger a report, which output formats to produce, an output path, and whether
 * automatic e-mail is enabled.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class AutoReportSettings
	{
		[XmlAttribute]
		public bool reportEndOfMeeting { get; set; } = true;


		[XmlAttribute]
		public bool reportEndOfVoting { get; set; } = true;


		/// <summary>
		/// Only PDF among the format flags defaults to true, so a fresh instance selects PDF as its
		/// single output format.
		/// </summary>
		[XmlAttribute]
		public bool ReportPDF { get; set; } = true;


		/// <summary>
		/// Defaults to an empty string rather than null, so XmlSerializer still writes the
		/// attribute on a fresh instance.
		/// </summary>
		[XmlAttribute]
		public string ReportPath { get; set; } = "";


		[XmlAttribute]
		public bool JustReport { get; set; } = true;


		public AutoReportSettings()
		{
		}

		[XmlAttribute]
		public bool enableAutoEmail { get; set; }

		[XmlAttribute]
		public bool ReportPowerPoint { get; set; }

		[XmlAttribute]
		public bool ReportWord { get; set; }

		[XmlAttribute]
		public bool ReportExcel { get; set; }

		[XmlAttribute]
		public bool ReportXML { get; set; }

		[XmlAttribute]
		public bool ReportSimpleExcel { get; set; }

		[XmlAttribute]
		public bool AttendancereportEndOfMeeting { get; set; }
	}
}
