/*
 * Actions an icon can trigger, numbered 1 to 3, with none as 0.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumIconAction
	{
		none = 0,
		TogglePresentation = 1,
		TogglePresentationPIP = 2,
		ChangeBrowserUrl = 3
	}
}
