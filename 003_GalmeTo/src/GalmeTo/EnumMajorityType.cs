/*
 * Majority thresholds, each followed by a _1 variant. Values are implicit, from Half 0 to Custom_1
 * 11.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumMajorityType
	{
		Half,
		Half_1,
		Onethird,
		Onethird_1,
		Twothird,
		Twothird_1,
		ThreeQuarter,
		ThreeQuarter_1,
		OneQuarter,
		OneQuarter_1,
		Custom,
		Custom_1
	}
}
