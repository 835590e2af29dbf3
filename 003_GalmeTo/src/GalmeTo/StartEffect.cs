/*
 * Start effect for showing graphics; FadeIn is 0 and the default.
 */
using System;

namespace GalmeTo
{
	[Serializable]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum StartEffect
	{
		FadeIn = 0,
		SlideLeftRight = 1,
		BuildLeftRight = 2
	}
}
