/*
 * Preferred video decoder; the first member is 0 and is the default.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumPreferredDecoder
	{
		Nvidia = 0,
		Intel = 1
	}
}
