/*
 * Camera control actions with None first. All values are implicit and count from 0 in declaration
 * order, so inserting a member renumbers every member after it.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumDomeActions
	{
		None,
		IrisPlus,
		IrisMinus,
		FocusNear,
		FocusFar,
		FocusModeAuto,
		FocusModeManual,
		AmountOfSpeakers,
		SelectCamera,
		SelectInput,
		SelectSeat,
		Store,
		SelectSpeaker,
		SelectPrio,
		PreSelectCamera,
		CameraTake,
		CameraPreselectLeft,
		CameraPreselectRight
	}
}
