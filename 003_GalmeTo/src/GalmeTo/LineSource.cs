/*
 * Line source kind, with a normal and a priority variant of each of the two base kinds.
 */
using System;

namespace GalmeTo
{
	[Serializable]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum LineSource
	{
		Normal = 0,
		Override = 1,
		PrioNormal = 2,
		PrioOverride = 3
	}
}
