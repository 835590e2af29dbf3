/*
 * Supported camera makes and protocols, with None at 0 for no camera and FixedCamera at 8 for a
 * fixed camera.
 */
using System;
using System.Reflection;

namespace GalmeTo;

[Serializable]
[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
public enum EnumCameraBrand
{
	None,
	Bosch,
	PanasonicHE40s,
	PanasonicAWUE4,
	ViscaEVID100,
	ViscaH800,
	LumensVCA50P,
	HikVisionONVIV,
	FixedCamera,
	AvonicCM40_60,
	Minrray,
	DataVideo,
	Onvif,
	Vaddio,
	NDI
}
