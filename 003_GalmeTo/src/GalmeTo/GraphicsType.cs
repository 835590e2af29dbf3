/*
 * Overlay text graphic kinds numbered 1 to 9, with None 0. All sits at 65535, far above the
 * others.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum GraphicsType
	{
		None = 0,
		TypeMeetingName = 1,
		TypeMeetingDescription = 2,
		TypeVotingName = 3,
		TypeVotingDescription = 4,
		TypeAgendaName = 5,
		TypeAgendaDescription = 6,
		TypeDate = 7,
		TypeTime = 8,
		TypeVotingNameDescription = 9,
		All = 65535
	}
}
