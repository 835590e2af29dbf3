/*
 * Voting type: Parliamentary 0, which is also the default, and XoutOfY 1.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumVotingType
	{
		Parliamentary = 0,
		XoutOfY = 1
	}
}
