/*
 * Serializable report made of three strings for its name, type and data, each defaulting to empty.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace GlobalSharedDataLib.GalmeTo.Models
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class FullScreenReport
	{
		public string ReportName = "";
		public string ReportType = "";
		public string ReportData = "";
	}
}
