/*
 * Scope of a spreadsheet import, from EntireMeeting 0 down to VotesOnly 2.
 */
using System;

namespace GalmeTo
{
	[Serializable]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumExcelImportMode
	{
		EntireMeeting = 0,
		AgendaVotesOnly = 1,
		VotesOnly = 2
	}
}
