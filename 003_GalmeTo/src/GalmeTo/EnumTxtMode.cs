/*
 * Sections of meeting text data, from None 0 to VoteAnswers 12, numbered implicitly in declaration
 * order.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumTxtMode
	{
		None,
		Options,
		Meeting,
		MeetingDescription,
		Participant,
		Groups,
		Agenda,
		AgendaDescription,
		Vote,
		VoteDescription,
		VoteTemplate,
		VoteAnswerCount,
		VoteAnswers
	}
}
