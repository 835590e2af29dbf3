/*
 * Serializable audio input settings that also carry runtime state. The preference list,
 * post-processing flags, volume, bitrate and echo values are stored with the object, while
 * CurrentPreferred, NoReminder and ResetVolume are kept out of XML. A restart request is a flag:
 * RestartAudio raises it, and PollRestartAudio or GetRestartAudio reads it. IsInError judges
 * health from the time of the last received sample.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using GlobalSharedDataLib.GalmeTo.Models.Enums;

namespace GlobalSharedDataLib.GalmeTo.Models
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class AudioInputs
	{
        public bool MixWithAudioOutput;
		public bool UseNoiseCanceling { get; set; }
		public bool UseEchoSuppressor { get; set; }
		public bool UseAGC { get; set; }
		public bool Enable;
		[XmlIgnore]
		public bool NoReminder;
		[XmlIgnore]
		public bool ResetVolume;
        [XmlElement("preferredInputs")]
        public List<AudioInputPreferences> PreferredInputs = new List<AudioInputPreferences>();
		public List<string> PreferredIDs = new List<string>();

		public string ID = "";
		/// <summary>
		/// True when any one of noise canceling, echo suppression or AGC is on.
		/// </summary>
		public bool UsesAudioPostProcessing
		{
			get
			{
				return UseNoiseCanceling | UseEchoSuppressor | UseAGC;
			}
		
		}
		public bool MixWithStream = true;
		public int LinearVolume = 100;
		public bool Active = true;
		public int AudioBitrate2 = 64;
		public int AECinitValue = 150;
		public int AEClengthValue = 250; // default to 250 ms
		[XmlIgnore]
		public AudioInputPreferences CurrentPreferred = new AudioInputPreferences();
		internal bool _RestartAudio;
		public string PriorityWaveName = "";
		public DateTime LastReceivedSampleStamp = DateTime.MinValue;
		internal DateTime RestartDatetime = DateTime.MinValue;
		public bool PollRestartAudio()
		{
			return this._RestartAudio;
		}

		/// <summary>
		/// An enabled input is in error once its last sample is more than 500 ms old. The stamp
		/// starts at DateTime.MinValue, so an enabled input that has never received a sample
		/// reports an error. A disabled input never does.
		/// </summary>
		public bool IsInError()
		{
			if(this.Enable)
				return ((DateTime.Now - LastReceivedSampleStamp).TotalMilliseconds > 500);
			return false;
		}

		/// <summary>
		/// Raises the restart flag and records when it was raised in RestartDatetime.
		/// </summary>
		public void RestartAudio()
		{
			this._RestartAudio = true;
			RestartDatetime = DateTime.Now;
		}

		/// <summary>
		/// With reset true, a pending restart is returned once and the flag is cleared, so the next
		/// call returns false until RestartAudio runs again. With reset false it only peeks, like
		/// PollRestartAudio.
		/// </summary>
		public bool GetRestartAudio(bool reset = true)
		{
			if (reset)
			{
				if (_RestartAudio)
				{
					_RestartAudio = false;
					return true;
				}
				return false;
			}
			return this._RestartAudio;
		}

	}
}
