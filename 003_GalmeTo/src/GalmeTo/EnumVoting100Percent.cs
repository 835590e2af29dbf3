/*
 * Base used for a vote's hundred percent, with values 0 to 3.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumVoting100Percent
	{
		Present = 0,
		Authorized = 1,
		Casted = 2,
		PresentDuringVoting = 3
	}
}
