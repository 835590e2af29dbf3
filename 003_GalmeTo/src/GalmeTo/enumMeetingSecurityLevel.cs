/*
 * Meeting security levels, rising from Public 0 to TopSecret 3.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum enumMeetingSecurityLevel
	{
		Public = 0,
		Restricted = 1,
		Confidential = 2,
		TopSecret = 3
	}
}
