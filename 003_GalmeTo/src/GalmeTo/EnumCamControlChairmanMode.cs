/*
 * Six ways camera control can treat the chairman, with Normal at 0 as the default.
 */
using System;
using System.Reflection;

namespace GalmeTo;

[Serializable]
[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
public enum EnumCamControlChairmanMode
{
	Normal,
	ChairmanLast,
	ChairmanFirst,
	NoChairman,
	OnlyChairman,
	WhenOnlyChairmanSpeaking
}
