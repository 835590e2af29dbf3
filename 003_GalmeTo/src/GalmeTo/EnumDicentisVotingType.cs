/*
 * Answer sets for a vote; YesNo is 0 and is therefore the default value.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumDicentisVotingType
	{
		YesNo = 0,
		ForAgainst = 1
	}
}
