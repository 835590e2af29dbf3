/*
 * Maps one joystick button to a dome action, plus a camera or input number defaulting to 1 and
 * seat and person name strings that start empty.
 */
using System;
using System.Reflection;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class JoystickButtonSetting
	{
		public EnumDomeActions DomeAction;

		public int CamOrInputNumber = 1;

		public string SeatName = "";

		public string FirstName = "";

		public string MiddleName = "";

		public string LastName = "";
	}
}
