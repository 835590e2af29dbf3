/*
 * Kind of displayed line, from Screenline 0 to Title 3.
 */
using System;

namespace GalmeTo
{
	[Serializable]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum LineType
	{
		Screenline = 0,
		Group = 1,
		Country = 2,
		Title = 3
	}
}
