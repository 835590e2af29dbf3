/*
 * Describes one camera's connection and control settings on top of BoschHDsingleCamSettingBase.
 * The cameraBrand setter keeps the IsFixedCamera flag in step with the brand. The constructor
 * starts every instance as a disabled fixed camera with empty strings and position numbers of 1.
 */
using System;
using System.Reflection;
using GlobalSharedDataLib;
using GlobalSharedDataLib.GalmeTo.Models;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class BoschHDsingleCamSetting : BoschHDsingleCamSettingBase
	{
		private EnumCameraBrand _cameraBrand;

		public bool DontWaitForManualFocusConfirmations;

		public bool PreferMainNetworkAdapter;

		public bool SendFocusFirst;

		public int MaxSpeed = 100;

		public int Color { get; set; } = 16777215;


		public int TcpPortAddress = 1259;

		public EnumSonyType SonyType = EnumSonyType.Son_RVID_100s;

		public bool SonyAllowPTandZ2 = true;

		public byte MaxSpeedPan = 24;

		public byte MaxSpeedTilt = 20;

		public bool StartWithResetCommand = true;

		public int ResetWaitTimeSeconds = 20;

		/// <summary>
		/// Assigns through the cameraBrand property rather than the field, so IsFixedCamera is set
		/// as well. NDISourceName, ExtraSwitchingDelay, UsesTcp and UsesSerial keep their type
		/// defaults: null, 0 and false.
		/// </summary>
		public BoschHDsingleCamSetting()
		{
			cameraBrand = EnumCameraBrand.FixedCamera;
			IsFixedCamera = true;
			InvertLR = false;
			InvertUD = false;
			IPaddress = "";
			User = "";
			Pass = "";
			Enabled = false;
			CamOrSwitchInputNr = 1;
			StartPreposNr = 1;
			CustomCommands = "";
			ManualFocus = false;
			HighRes = false;
			SecretPreposition = "";
			MaxSpeed = 100;
		}

		public EnumCameraBrand cameraBrand
		{
			get
			{
				return _cameraBrand;
			}
			// FixedCamera sets IsFixedCamera to true and any other brand sets it to false; for
			// example, choosing a non-fixed brand after construction flips the flag from true to
			// false. Writing IsFixedCamera directly does not change the brand.
			set
			{
				if (value == EnumCameraBrand.FixedCamera)
				{
					IsFixedCamera = true;
				}
				else
				{
					IsFixedCamera = false;
				}
				_cameraBrand = value;
			}
		}

		public bool InvertLR { get; set; }

		public bool InvertUD { get; set; }

		public string NDISourceName { get; set; }

		public string IPaddress { get; set; }

		public string User { get; set; }

		public string Pass { get; set; }

		public bool Enabled { get; set; }

		public int CamOrSwitchInputNr { get; set; }

		public int StartPreposNr { get; set; }

		public bool ManualFocus { get; set; }

		public bool HighRes { get; set; }

		public string SecretPreposition { get; set; }

		public int ExtraSwitchingDelay { get; set; }

		public bool UsesTcp { get; set; }

		public bool UsesSerial { get; set; }

		public string CustomCommands { get; set; }
	}
}
