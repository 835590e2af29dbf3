/*
 * Groups the automatic report, print and attendance options into one XML-serializable object, with
 * two top-level flags that switch auto-report and auto-print on or off. Each property simply reads
 * or writes its private backing field.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class AutoSettings
	{
		private bool _enableAutoReport;

		private bool _enableAutoPrint;

		private AutoReportSettings _AutoReportSettings;

		private AutoPrintSettings _AutoPrintSettings;

		private List<AutoAttendanceSettings> _AutoAttendanceSettings;

		[XmlAttribute]
		public bool enableAutoReport
		{
			get
			{
				return _enableAutoReport;
			}
			set
			{
				_enableAutoReport = value;
			}
		}

		[XmlAttribute]
		public bool enableAutoPrint
		{
			get
			{
				return _enableAutoPrint;
			}
			set
			{
				_enableAutoPrint = value;
			}
		}

		[XmlElement("autoReportSettings")]
		public AutoReportSettings autoReportSettings
		{
			get
			{
				return _AutoReportSettings;
			}
			set
			{
				_AutoReportSettings = value;
			}
		}

		[XmlElement("autoPrintSettings")]
		public AutoPrintSettings autoPrintSettings
		{
			get
			{
				return _AutoPrintSettings;
			}
			set
			{
				_AutoPrintSettings = value;
			}
		}

		/// <summary>
		/// XmlElement on a List makes each entry a repeated autoAttendanceSettings element with no
		/// wrapping element.
		/// </summary>
		[XmlElement("autoAttendanceSettings")]
		public List<AutoAttendanceSettings> autoAttendanceSettings
		{
			get
			{
				return _AutoAttendanceSettings;
			}
			set
			{
				_AutoAttendanceSettings = value;
			}
		}

		/// <summary>
		/// A new instance has auto-report on and auto-print off, and gets fresh report and print
		/// settings objects. The attendance list stays null until it is assigned or loaded, so
		/// readers of autoAttendanceSettings must handle null.
		/// </summary>
		public AutoSettings()
		{
			_enableAutoReport = true;
			_enableAutoPrint = false;
			_AutoReportSettings = new AutoReportSettings();
			_AutoPrintSettings = new AutoPrintSettings();
		}
	}
}
