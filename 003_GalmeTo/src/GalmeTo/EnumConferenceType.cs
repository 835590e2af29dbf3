/*
 * Conference system kinds. Only none is given a value (0); each later member is one higher than
 * the one before it, so Room is 12.
 */
using System;

namespace GalmeTo
{	
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumConferenceType
	{
		none = 0,
		DCN_MM,
		NG,
		Dicentis,
		CCS1000,
		Various,
		Cocon,
		ApiConfSeat,
		Virtual,
		UIclient,
		RemoteSeat,
		RemoteTechnician,
		Room
	}
}
