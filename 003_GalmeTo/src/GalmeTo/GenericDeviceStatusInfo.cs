/*
 * Reports one device's status: source and device type, a number defaulting to 1, a name, whether
 * the user enabled it, whether it seemed active, and its FPS.
 */
using System;
using System.Reflection;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class GenericDeviceStatusInfo
	{
		public GenericSourceType sourceType { get; set; } = GenericSourceType.none;


		public int Number { get; set; } = 1;


		public string Name { get; set; } = "";


		public GenericDeviceStatusInfo()
		{
		}

		public GenericDeviceType deviceType { get; set; }

		public bool userEnabled { get; set; }

		public bool seemedActive { get; set; }

		public int FPS { get; set; }
	}
}
