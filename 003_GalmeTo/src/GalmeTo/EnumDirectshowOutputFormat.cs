/*
 * Output pixel formats. No member is 0, so a default-initialized value matches no name.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumDirectshowOutputFormat
	{
		YUV420_8bit = 1,
		RGB444_8bit = 2
	}
}
