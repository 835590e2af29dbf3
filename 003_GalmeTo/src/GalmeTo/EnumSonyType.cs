/*
 * Camera model selection, with explicit values 0 to 3 in declaration order.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumSonyType
	{
		Sony_BRC_Z700 = 0,
		Son_RVID_100s = 1,
		Sony_BRC_Z300 = 2,
		Sony_BRC_Z300_second = 3
	}
}
