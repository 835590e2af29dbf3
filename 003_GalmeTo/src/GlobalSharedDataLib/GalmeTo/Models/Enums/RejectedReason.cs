/*
 * Outcomes of a connection or license request. Beside rejections, it includes approvals, license
 * results and redirects.
 */
using System;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models.Enums;

[Serializable]
[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
public enum RejectedReason
{
	/// <summary>
	/// Only none has an explicit value; the rest count up from it, so NoServerActive is 1 and
	/// NoMoreLicenses is 2. Inserting a member shifts every later number.
	/// </summary>
	none = 0,
	NoServerActive,
	NoMoreLicenses,
	PassCodeNotAccepted,
	ServerNotAcceptingMoreClients,
	ConnectionTimedOut,
	SeatInUse,
	SeatNotIdentified,
	UserInUse,
	NoMoreSeatsAvailable,
	NotPartOfMeeting,
	WaitWhileMeetingStartInProgress,
	ClientRequiredToUpgrade,
	MeetingNotYetStarted,
	MatchingRoomNotFound,
	RemoteParticipantNotAuthorized,
	WaitingForUpgrade,
	ExpiredInvitation,
	MissingInvitationFile,
	ApprovedWithControlRights,
	UpgradeFailed,
	Continue,
	ConnectedButRoomNoResponse,
	RoomSubscriptionIsDisabled,
	FinishingUpgrade,
	ConnectedRoomIsNotTheOwner,
	ConnectedOwnershipUsesWrongDongle,
	LicenseNoMoreTransfersLeft,
	LicenseReturnedOK,
	LicenseGetOK,
	LicenseGetNotOK,
	LicenseClosed,
	UseRedistServerDetails,
	RemoteServerNotTrustedCertificate,
	ClientNotLocalHost,
	ClientInWaitingQueue,
	ApprovedAsTechnician,
	RedirectConnection,
	BoardDiscunnected,
	UnhandledException,
	Voting,
	Noscreenshareslots,
	Novideoslots
}
