/*
 * Serializable record of one preferred audio input: its ID, driver, channel, source type, a
 * fallback friendly name, a starting volume of 72 and an AGC flag.
 */
using GlobalSharedDataLib.GalmeTo.Models.Enums;
using System;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class AudioInputPreferences
	{
		public string PreferredID;
		public string PreferredDriver;
		public int PreferredChannel;
		public AudioSourceType SourceType = AudioSourceType.None;
		public string FallbackFriendlyName = "";
		public int preferredVolume = 72;  // default volume
		public const int MaxHWvolumeLevel = 85;

		public bool AGC;

		public AudioInputPreferences() { }

		/// <summary>
		/// Sets only the ID and fallback name; every other field keeps its initializer, such as the
		/// volume of 72.
		/// </summary>
		public AudioInputPreferences(string ID, string fallbackName = "")
		{
			this.PreferredID = ID;
			this.FallbackFriendlyName = fallbackName;
		}


	}
}
