/*
 * Seating modes declared in descending value order, from SimpleFixed 3 down to AssignedSeat 0, the
 * default.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumDicentisMode
	{
		SimpleFixed = 3,
		FixedSeating = 2,
		FreeSeating = 1,
		AssignedSeat = 0
	}
}
