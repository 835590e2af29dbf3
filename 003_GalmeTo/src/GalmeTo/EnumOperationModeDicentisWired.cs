/*
 * Operation mode choice: None is 0 and the default, and the two named modes are 1 and 2.
 */
using System;

namespace GalmeTo
{
	[Serializable]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumOperationModeDicentisWired
	{
		None = 0,
		NORRIRA = 1,
		Bosch = 2
	}
}
