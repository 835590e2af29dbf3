/*
 * Command codes exchanged for camera client control, covering graphics, recording, machine power,
 * preset positions, speaker selection and camera image settings. Every member has an explicit
 * integer, so its number comes from the initializer and not from where it is declared. Reordering
 * members therefore leaves their values unchanged.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumCameraClientControlCOmmands
	{
		/// <summary>
		/// None is 0, so an enum field that was never assigned holds None.
		/// </summary>
		None = 0,
		AnsConfig = 100,
		RunFilter = 150,
		UDPipTrafficSony = 200,
		SwitchToInput = 300,
		SwitchToCamera = 400,
		StartScrolling = 500,
		StopScrolling = 600,
		SetSpeakerNameAndTitle = 700,
		ClearSpeakerNameAndTitle = 800,
		/// <summary>
		/// HideSpeakerNameAndTitle takes 801, just above 800, rather than the next hundred. Related
		/// codes are put into gaps like this so that existing values stay unchanged.
		/// </summary>
		HideSpeakerNameAndTitle = 801,
		SetSpeechTime = 900,
		ClearSpeechTime = 1000,
		SetAmountOfSpeakers = 1100,
		SetmaxAmountOfSpeakers = 1101,
		PermanentGraphics = 1200,
		CamStartRecording = 1300,
		CamStartStreaming = 1350,
		CamStopRecording = 1400,
		CamStopStreaming = 1450,
		CamStatusMessage = 1500,
		CamStreamingStatusMessage = 1550,
		CamStatusSpaceAvailMessage = 1600,
		SerialDataSend = 1700,
		ShowTestTextImage = 1800,
		SettingsCamera = 1900,
		RestartMachine = 2000,
		ShutDownMachine = 2100,
		JustRestartMVIcam = 2200,
		SetSpeakerInFreeze = 2300,
		SetCameraInFreeze = 2400,
		SetInputInFreeze = 2500,
		PostProcessingValues = 2600,
		SetRTSPaddress = 2700,
		MovePTZcamera = 2800,
		MoveSelectedPTZcamera = 2900,
		StopPTZmovement = 3000,
		StopSelectedPTZmovement = 3100,
		ResetPTZDrive = 3150,
		GetPTZcoordinates = 3200,
		SetPTZcoordinates = 3300,
		PTZcoordinatesUpdate = 3400,
		SendCustomViscaCommands = 3450,
		SendSelectedCamCustomViscaCommands = 3451,
		SelectCamera = 3500,
		PreselectCamera = 3600,
		PreselectSeat = 3601,
		PreselectPrio = 3602,
		TakeSelectedCamera = 3700,
		CameraStorePrepos = 3800,
		CameraStorePreselectedPrepos = 3900,
		CameraStoreActivePreselectedPrepos = 3901,
		CameraRemovePrepos = 4000,
		CameraRecallPrepos = 4100,
		CameraRecallPreposOverview = 4101,
		CameraRecallPreposAllAvaiable = 4102,
		RecallSeatDirect = 4103,
		CameraRecallSwitchDelegateOnly = 4400,
		CameraRecallPreposReady = 4500,
		CameraRecallReadyForPostProcess = 4600,
		CameraRecallPreposReadyNotFound = 4700,
		/// <summary>
		/// This member is declared after 4700 but its value is 4601. Sorting or comparing by value
		/// places it between 4600 and 4602, not where it appears in the list.
		/// </summary>
		CameraRecallReadyForPostProcessConfirm = 4601,
		PostProcessCameraRecallPrepos = 4602,
		CameraControlledPreposSwitch = 4800,
		CameraControlledClearSpeaker = 5000,
		CameraControlSelectSpeaker = 5100,
		CameraActiveControlSetSeat = 5200,
		CameraActiveControlRemoveSeat = 5300,
		CameraActiveControlClearAllSeats = 5400,
		CameraAllRecallSpecialPosition = 5500,
		CameraAllStoreSpecialPosition = 5600,
		CameraPresentationMode = 5700,
		CameraPresentationStatus = 5705,
		CameraActiveAutomaticMode = 5800,
		CameraActiveAutoMultiMode = 5900,
		SetSecretMode = 6000,
		GetSecretMode = 6005,
		SecretModeUpdatedEvent = 6007,
		SetAdjournedMode = 6010,
		GetAdjournedMode = 6015,
		AdjournedModeUpdatedEvent = 6017,
		GetControlStatusUpdate = 6100,
		SpeakerStatusUpdateEvent = 6200,
		CameraStatusUpdateEvent = 6201,
		/// <summary>
		/// Image-setting codes from 7000 use uneven steps (7010, 7020, 7024, 7026 and on to 7035),
		/// so check the gaps before adding one.
		/// </summary>
		SetWhiteBalanceMode = 7000,
		SetWhiteBalanceRedGain = 7010,
		SetWhiteBalanceBlueGain = 7020,
		SetExposureMode = 7024,
		SetExposureIrisValue = 7026,
		SetExposureShutterValue = 7028,
		SetExposureGainValue = 7030,
		SetSharpnessValue = 7032,
		SetBrightnessValue = 7033,
		SetContrastValue = 7034,
		SetSaturationValue = 7035,
		SetFocusMode = 7050,
		SetFocusAbsoluteFocus = 7060,
		FocusFar = 7080,
		FocusNear = 7082,
		FocusStop = 7084,
		FocusOneShot = 7086,
		SetActiveArea = 7100,
		SetActiveCameraControlProfile = 7101,
		SetActiveCameraControlRoom = 7102,
		SetActivePrio = 7150,
		OverviewReady = 7200,
		/// <summary>
		/// A new member needs an unused number. C# accepts a repeated value without error, and the
		/// two names then become aliases of the same number.
		/// </summary>
		DoResetOverviewStates = 7201
	}
}
