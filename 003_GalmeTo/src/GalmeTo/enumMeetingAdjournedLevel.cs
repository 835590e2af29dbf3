/*
 * Meeting adjourned level: Public 0, which is also the default, and Adjourned 1.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public enum enumMeetingAdjournedLevel
    {
        Public,
        Adjourned
    }
}
