/*
 * Carries one camera client command or status message: the command enum plus the seat, speaker,
 * text-line, image and pan/tilt/zoom values a given command may use. SeatName and CameraNumber
 * raise their change events only when the value actually differs. originalCommand can hold another
 * instance of this same type, so messages may nest.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Xml.Serialization;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class CamClientCommandsStructure
	{
		public bool IsRemoteSeat;

		public byte[] subData;

		public bool RunReEvaluationAfterFinish { get; set; } = true;


		/// <summary>
		/// Each construction draws a new GUID, so two instances differ unless the value is copied
		/// or assigned explicitly.
		/// </summary>
		public Guid MessageGuid { get; set; } = Guid.NewGuid();


		public Guid Seatguid { get; set; } = Guid.Empty;


		private string _seatName = "";

		public string SeatType { get; set; } = "Delegate";


		public string AreaName { get; set; } = "";


		public string ColorConfigurationName { get; set; } = "";


		public string PresentationMode { get; set; } = "None";


		public Guid DelegateGuid { get; set; } = Guid.Empty;


		private int _cameraNumber = 1;

		public int SpeakerNr { get; set; } = 1;


		public int ContainerNumber { get; set; } = 1;


		public int SpeechTime { get; set; } = -1;


		public int InitialSpeechTime { get; set; } = -1;


		public string text { get; set; } = "";


		/// <summary>
		/// Color.Transparent.ToArgb() has alpha 0, so the default custom color is fully
		/// transparent.
		/// </summary>
		public int CustomColor { get; set; } = Color.Transparent.ToArgb();


		public string Line1 { get; set; } = "";


		public string Line2 { get; set; } = "";


		public string Line3 { get; set; } = "";


		public string Line4 { get; set; } = "";


		public string GroupName { get; set; } = "";


		public string CountryName { get; set; } = "";


		public string ImageHash { get; set; } = "";


		public int Brightness { get; set; } = 50;


		public int Contrast { get; set; } = 50;


		public int Saturation { get; set; } = 50;


		public string StringValue1 { get; set; } = "";


		public EnumViscaFocusMode FocusMode { get; set; } = EnumViscaFocusMode.Auto;


		public bool CameraHasMoved = true;

		/// <summary>
		/// Stamped with local time when the instance is constructed. XmlIgnore keeps it out of XML,
		/// so a deserialized copy carries the time it was rebuilt rather than the sender's value.
		/// </summary>
		[XmlIgnore]
		public DateTime CommandReceivedTimeStamp = DateTime.Now;

		public CamClientCommandsStructure()
		{
		}

		/// <summary>
		/// Sets only command; every other member keeps its initializer, including a freshly drawn
		/// MessageGuid.
		/// </summary>
		public CamClientCommandsStructure(EnumCameraClientControlCOmmands command)
		{
			this.command = command;
		}

		public EnumCameraClientControlCOmmands command { get; set; }

		public EnumCameraClientControlCOmmands statusState { get; set; }

		public CamClientCommandsStructure originalCommand { get; set; }

		public bool ReRunFilterAfterFinish { get; set; }

		public int ChannelNr { get; set; }

		public event Action SeatNameChanged;

		public string SeatName
		{
			get
			{
				return _seatName;
			}
			// Uses string inequality, so assigning the same text raises nothing. The handler runs
			// after the field is updated and therefore sees the new name. Assigning null over a
			// non-null name is stored and does raise the event.
			set
			{
				if (_seatName != value)
				{
					_seatName = value;
					this.SeatNameChanged?.Invoke();
				}
			}
		}

		public bool AllowSeatGuidOverwrite { get; set; }

		public int InputNr { get; set; }

		public event Action CameraNumerChanged;

		public int CameraNumber
		{
			get
			{
				return _cameraNumber;
			}
			// Same change-only rule as SeatName: setting 1 on a new instance raises nothing, while
			// setting 2 raises CameraNumerChanged once.
			set
			{
				if (_cameraNumber != value)
				{
					_cameraNumber = value;
					this.CameraNumerChanged?.Invoke();
				}
			}
		}

		public bool EnableSpeechTime { get; set; }

		public bool ManualSpeechTime { get; set; }

		public bool scrollRepeat { get; set; }

		public bool ShowSpeakerName { get; set; }

		public int Sharpen { get; set; }

		public int Pan { get; set; }

		public int Tilt { get; set; }

		public int Zoom { get; set; }

		public int TimeOutInMS { get; set; }

		public bool ForceReposition { get; set; }

		public bool Enabled { get; set; }

		public bool BoolValue1 { get; set; }

		public bool SwitchCameraWhenReady { get; set; }

		public bool PostProcessBeforeSwitch { get; set; }

		public bool PreselectWhenDone { get; set; }

		public bool IsValid { get; set; }

		public bool IsLive { get; set; }

		public EnumViscaWhiteBalanceMode WhiteBalanceMode { get; set; }

		public EnumViscaExposureMode ExposureMode { get; set; }

		public int GenericValue { get; set; }

		public enumMeetingSecurityLevel SecurityLevel { get; set; }

		public enumMeetingAdjournedLevel AdjournedLevel { get; set; }

		/// <summary>
		/// Produces speaker number, seat name, Line1, command and status, separated by commas. For
		/// example, SpeakerNr 3, SeatName "A1" and an empty Line1 give "3, A1, , " followed by the
		/// two enum names.
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}, {1}, {2}, {3}, {4}", new object[5] { SpeakerNr, SeatName, Line1, command, statusState });
		}
	}
}
