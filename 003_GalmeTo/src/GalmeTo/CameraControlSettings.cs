/*
 * Holds camera control settings: the automatic camera mode, Skaarhoj panel options, VISCA-over-IP
 * and Sony options, switch and response timeouts, and optional images. Each image is stored as
 * bytes together with a hash and an enable flag. The object-typed window and list references are
 * runtime-only. A nested CameraPreselectionSettings object carries six boolean preselection flags.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Xml.Serialization;
using GlobalSharedDataLib;
using GlobalSharedDataLib.GalmeTo.Models;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class CameraControlSettings
	{
		/// <summary>
		/// XmlIgnore keeps this flag and the object references below out of XML, so they hold type
		/// defaults after loading.
		/// </summary>
		[XmlIgnore]
		public bool VISCAoverIPusesMVIcam;

		[XmlIgnore]
		public object ScrollTextList;

		[XmlIgnore]
		public object MainNameDisplayWindow;

		[XmlIgnore]
		public object DelegatesWindow;

		[XmlIgnore]
		public object ManualNameWindow;

		[XmlIgnore]
		public object ScrollTextWindow;

		[XmlIgnore]
		public object RecordingWindow;

		[XmlIgnore]
		public object SeatsWindow;

		[XmlIgnore]
		public object Evid70DWindow;

		public enum SkaarhojSupportedModel
		{
			SkaarhojPTZPro,
			SkaarhojPTZProBluePill
		}

		public enum AutoCameraMode
		{
			Manual,
			Auto,
			SemiAuto
		}

		/// <summary>
		/// Initialized to Auto here and set to Auto again in the constructor.
		/// </summary>
		public AutoCameraMode AutoMode = AutoCameraMode.Auto;

		public SkaarhojSupportedModel SkaarhojModel { get; set; } = SkaarhojSupportedModel.SkaarhojPTZProBluePill;

		public string SkaarhojBluePillIPAddress { get; set; } = "192.168.0.110";

		public int ScrollColor1;

		public bool SkaarhojShowStoreButtonOnPanel { get; set; } = true;

		public int FixedCameraNumber = 1;

		public bool EnableSkaarhojPTZProListener { get; set; }

		public bool VISCAoverIP = true;

		public string OverviewCameraname = "_Overview";

		public byte CamPTZSpeed = 80;

		public EnumSonyType SonyType = EnumSonyType.Son_RVID_100s;

		public int VISCAoverIPPort = 52381;

		public bool SonyAllowPTandZ2 = true;

		public int MaximumSwitchTimeBosch = 2000;

		public int MaximumCameraTimeoutNotResponding = 8000;

		public bool AllowNonresponseRetry = true;

		public bool AutoAliveStatusCheck = true;

		public bool AutoAliveStatusCheckEasyCamVideo = true;

		/// <summary>
		/// Each image is a Hash, Bytes and Enable triple. The constructor enables only the preview
		/// image, leaving logo, background text, background and mosaic placeholder off.
		/// </summary>
		public byte[] ImagePathLogoHash;

		public byte[] ImagePathLogoBytes;

		public bool ImagePathLogoEnable;

		public byte[] ImagePathBGTextHash;

		public byte[] ImagePathBGTextBytes;

		public bool ImagePathBGTextEnable;

		public byte[] ImagePathBGHash;

		public byte[] ImagePathBGBytes;

		public bool ImagePathBGEnable;

		public byte[] ImagePathMosaicPlaceholderHash;

		public byte[] ImagePathMosaicPlaceholderBytes;

		public bool ImagePathMosaicPlaceholderEnable;

		public byte[] ImagePathPreviewHash;

		public byte[] ImagePathPreviewBytes;

		public bool ImagePathPreviewEnable;

		public bool FixedCamera;

		/// <summary>
		/// Created eagerly, so it stays non-null after XML loading even when the element is
		/// missing.
		/// </summary>
		[XmlElement("cameraPreselectionSettings")]
		public CameraPreselectionSettings cameraPreselectionSettings = new CameraPreselectionSettings();

		public int ExtraSwitchTimeDelay;

		public int MinimumCameraSwitchTime;

		public bool AutoPTZStatusCheckAfterStop;

		/// <summary>
		/// ScrollColor1 becomes Color.Blue as an ARGB int. AutoMode and CamPTZSpeed repeat their
		/// field initializers.
		/// </summary>
		public CameraControlSettings()
		{
			AutoMode = AutoCameraMode.Auto;
			ScrollColor1 = Color.Blue.ToArgb();
			ImagePathLogoEnable = false;
			ImagePathBGTextEnable = false;
			ImagePathBGEnable = false;
			ImagePathMosaicPlaceholderEnable = false;
			ImagePathPreviewEnable = true;
			CamPTZSpeed = 80;
		}
	}
	/// <summary>
	/// Carries no XML attributes, so XmlSerializer writes each public field as a child element
	/// under cameraPreselectionSettings.
	/// </summary>
	public class CameraPreselectionSettings
	{
		public bool ShowRemoteDelegates;

		public bool SpeakersOnTop;

		public bool RequestsOnTop;

		public bool RaiseHandsOnTop;

		public bool PresentOnTop;

		public bool AmountSpokenOnTop;
	}
}
