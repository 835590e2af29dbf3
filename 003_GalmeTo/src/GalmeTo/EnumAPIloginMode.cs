/*
 * Four login modes for the API, covering fixed seats, free seating, and cards.
 */
using System;
using System.Reflection;

namespace GalmeTo;

[Serializable]
[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
public enum EnumAPIloginMode
{
	FixedSeating,
	FreeSeatingCards,
	AuthenticateAtFixedSeat,
	FreeSeating
}
