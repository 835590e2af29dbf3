/*
 * Command kinds for camera control, numbered 0 to 40 without gaps. They cover pan/tilt and zoom
 * movement, preset recall, focus, color and white balance settings, value queries, and queue
 * control.
 */
using System;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models.Enums;

[Serializable]
[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
public enum EnumSonyCamCommandType
{
	/// <summary>
	/// As 0, this is the default of an unset field.
	/// </summary>
	none = 0,
	PTMovement = 1,
	ZMovement = 2,
	RecallPreposDirect = 3,
	RecallPreposDirectOverview = 4,
	RecallPreposPT = 5,
	RecallPreposZ = 6,
	RecallFocus = 7,
	Setting = 8,
	ManualFocus = 9,
	ClearQueue = 10,
	CameraPreposDone = 11,
	CameraSendPostProcess = 12,
	ExtraDelay = 13,
	/// <summary>
	/// The Color entries from 14 to 23 group white balance, shutter, iris, gain, hue and gamma
	/// adjustments.
	/// </summary>
	ColorWB = 14,
	ColorWBred = 15,
	ColorWBblue = 16,
	ColorShut = 17,
	ColorShutShut = 18,
	ColorShutIris = 19,
	ColorShutGain = 20,
	ColorHue = 21,
	ColorGamma = 22,
	ColorColorGain = 23,
	ResetSeqNumberSony = 24,
	/// <summary>
	/// GetValuePT, GetValueZ and GetValueFocus request current positions.
	/// </summary>
	GetValuePT = 25,
	GetValueZ = 26,
	SetFocusMode = 27,
	GetValueFocus = 28,
	FocusOneShot = 29,
	FocusFar = 30,
	FocusNear = 31,
	FocusStop = 32,
	SetHiRes = 33,
	SetWB = 34,
	SetExposureMode = 35,
	SetShutter = 36,
	SetIris = 37,
	SetAddress = 38,
	ColorSettingsDone = 39,
	ResetPTZDrive = 40
}
