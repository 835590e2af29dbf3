/*
 * Focus mode codes 2 and 3. No member is 0, the default value.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumViscaFocusMode
	{
		Auto = 2,
		Manual = 3
	}
}
