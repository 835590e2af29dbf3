/*
 * Camera exposure mode codes with non-consecutive values 0, 3 and 13.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumViscaExposureMode
	{
		Auto = 0,
		Manual = 3,
		Bright = 13
	}
}
