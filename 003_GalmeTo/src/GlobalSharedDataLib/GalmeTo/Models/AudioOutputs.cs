/*
 * Serializable audio output settings: an enable flag, preferred device IDs, a name, an ASIO
 * channel and a volume scale starting at 1.0. The Device object is excluded from XML
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;

namespace GlobalSharedDataLib.GalmeTo.Models
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class AudioOutputs
	{
		public bool UseNoiseCanceling;
		public int AsioChannelNumber;
		public bool Enable;
		
		public List<string> PreferredIDs = new List<string>();

		public string Name = "";

		public float Volume = 1.0f;
		[XmlIgnore]
		public Object Device;

		public string PriorityWaveName = "";

		public bool IncludePresentation;

		public bool DoRestartAudioDevice;
	}
}
