/*
 * Serializable base for email server entries; each new instance gets a fresh random id, plus a
 * name and a settings string.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace GlobalSharedDataLib.GalmeTo.Models
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class EmailServerDetailsBase
	{
		public Guid id = Guid.NewGuid();
		public string Name { get; set; } = "";
		public string emailSettingsContents = "";
	}
}
