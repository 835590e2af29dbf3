/*
 * Default secret mode choice: NoChange 0, which is also the default value, then On 1 and Off 2.
 */
using System;

namespace GalmeTo
{
	[Serializable]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumDefaultSEcretMode
	{
		NoChange = 0,
		On = 1,
		Off = 2
	}
}
