/*
 * Visual state of a control button, with fixed values from Inactive 0 to Unknown 3.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumControlButtonActiveState
	{
		Inactive = 0,
		Active = 1,
		Hidden = 2,
		Unknown = 3
	}
}
