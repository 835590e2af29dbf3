/*
 * Stores joystick axis calibration for pan, tilt and zoom: a low limit, a high limit and a center
 * for each axis, plus a dead zone percentage.
 */
using System;
using System.Reflection;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class JoystickCalibrationValues
	{
		public int RightLimit { get; set; } = 65535;


		public int DownLimit { get; set; } = 65535;


		public int ZoomOutLimit { get; set; } = 65535;


		/// <summary>
		/// The centers default to 32768, which is halfway between the default limits of 0 and
		/// 65535. The dead zone defaults to 5 percent.
		/// </summary>
		public int PanCenter { get; set; } = 32768;


		public int TiltCenter { get; set; } = 32768;


		public int ZoomCenter { get; set; } = 32768;


		public int DeadzonePercentage { get; set; } = 5;


		public JoystickCalibrationValues()
		{
		}

		public int LeftLimit { get; set; }

		public int UpLimit { get; set; }

		public int ZoomInLimit { get; set; }
	}
}
