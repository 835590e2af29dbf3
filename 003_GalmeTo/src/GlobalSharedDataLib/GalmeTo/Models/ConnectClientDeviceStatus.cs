/*
 * Serializable snapshot of a connected device: the names of its current audio input, output and
 * webcam, its GUID, two volumes and an AGC flag.
 */
using System;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class ConnectClientDeviceStatus
	{
		public string CurrentAudioInputName = "";
		public string CurrentAudioOutputName = "";
		public string CurrentWebcamName = "";
		public Guid DeviceGuid;
		public int InputVolume;
		public int OutputVolume;
		public bool InputAGC;
	}
}
