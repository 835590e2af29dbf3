/*
 * Discussion modes numbered 0 to 5. operatorMode is 0, so a field that was never set reads as
 * operatorMode.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumDiscussionMode
	{
		operatorMode = 0,
		OpenMode = 1,
		OverrideMode = 2,
		VoideMode = 3,
		OpenresponseMode = 4,
		PTTMode = 5
	}
}
