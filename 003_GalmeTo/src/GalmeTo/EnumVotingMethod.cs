/*
 * Voting method choice: None 0, then 1 to 3, with Hybrid last.
 */
using System;

namespace GalmeTo
{
	[Serializable]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumVotingMethod
	{
		None = 0,
		NORRIRA = 1,
		Bosch = 2,
		Hybrid = 3
	}
}
