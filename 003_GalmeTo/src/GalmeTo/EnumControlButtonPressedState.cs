/*
 * Mouse and text events on a control button, numbered 1 to 7, with None as 0.
 */
using System;

namespace GalmeTo
{
	[Serializable]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumControlButtonPressedState
	{
		None = 0,
		LeftDown = 1,
		LeftUp = 2,
		RightDown = 3,
		RightUp = 4,
		WheelUp = 5,
		WheelDown = 6,
		TextChange = 7
	}
}
