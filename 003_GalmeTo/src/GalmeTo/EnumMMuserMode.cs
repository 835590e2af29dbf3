/*
 * Ways a participant's identity is fixed, chosen, typed, read from a card or fingerprint, or
 * checked with a password. Values are implicit, running from Fixed 0 to AuthenticateNFCPassword
 * 14.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumMMuserMode
	{
		Fixed,
		FixedByPresentButton,
		FromListDelegateName,
		FromListUserName,
		TypedInUserName,
		BoschNFC,
		BoschNFCFixed,
		BoschFingerPrint,
		IdentifyConfirm,
		IdentifyUserName,
		IdentifySelectFromList,
		AuthenticateUserNamePassword,
		AuthenticateSelectFromListPassword,
		AuthenticateExternalSystem,
		AuthenticateNFCPassword,
	}
}
