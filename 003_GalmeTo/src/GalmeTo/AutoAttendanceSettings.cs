/*
 * Holds one automatic attendance schedule entry: an on/off flag plus start and stop times, each
 * kept as separate hour and minute integers and written as XML attributes.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class AutoAttendanceSettings
	{
		public AutoAttendanceSettings()
		{
		}

		[XmlAttribute]
		public bool enable
		{
			get;
			set;
		}

		[XmlAttribute]
		public int startHour
		{
			get;
			set;
		}

		[XmlAttribute]
		public int startMinute
		{
			get;
			set;
		}

		[XmlAttribute]
		public int stopHour
		{
			get;
			set;
		}

		[XmlAttribute]
		public int stopMinute
		{
			get;
			set;
		}
	}
}
