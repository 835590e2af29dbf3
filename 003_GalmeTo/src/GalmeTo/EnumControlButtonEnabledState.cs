/*
 * Enabled state of a control button; Enabled is 0 and thus the default value.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumControlButtonEnabledState
	{
		Enabled = 0,
		Disabled = 1
	}
}
