/*
 * License check outcomes, with Startup as 0 and the default value.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumLicenseStatus
	{
		Startup = 0,

		MVIdongleActive,
		OK,
		/// <summary>
		/// Pinned to 4 after OK at 2, which leaves 3 unnamed. The members after this count on from
		/// 5, so DongleNoSupportLicense ends up as 20.
		/// </summary>
		NotValidatedAtEMS = 4,
		EMSvalidationError,
		NoGemaltoFound,
		NoFeatures,
		NoSupportLicense,
		RunningLicenseExpired,
		OkButNoSupportLicense,
		MoreThanOneEIDdetected,
		TooManyActiveDevices,
		DongleOK,
		DongleAPInotAvail,
		FeaturesFoundNoAccess,
		OkButInDemoMode,
		MissingFeatures,
		DoubleMTfeatures,
		DongleTooManyActiveDevices,
		DongleNoSupportLicense,
	}
}
