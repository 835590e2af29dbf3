/*
 * Source kinds. Numbering starts at none = 1 rather than 0, so a zero value has no name; explicit
 * values run up to 11.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum GenericSourceType
	{
		none = 1,
		Video = 2, // video
		Audio = 3,// audio
		Metadata = 4,
		Control = 5,
		Device = 6,
		BoschDicentisWired = 7,
		BoschDicentisWireless = 8,
		BoschDCNng = 9,
		BoschCCS1000 = 10,
		ConferenceAPI = 11
	}
}
