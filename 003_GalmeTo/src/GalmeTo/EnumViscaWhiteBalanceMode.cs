/*
 * White balance mode codes. Values skip 3 and 4, so Manual is 5.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumViscaWhiteBalanceMode
	{
		Auto = 0,
		Indoor = 1,
		Outdoor = 2,
		Manual = 5
	}
}
