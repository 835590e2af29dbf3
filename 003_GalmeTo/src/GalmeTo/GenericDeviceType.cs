/*
 * Device roles. none is 0, and the rest count up implicitly to UserInterface 7.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum GenericDeviceType
	{
		none = 0,
		CamInput,
		DecklinkOut,
		VirtualCamOutput,
		H264LiveVideoFeedStream,
		CamControl,
		ConferenceSystem,
		UserInterface
	}
}
