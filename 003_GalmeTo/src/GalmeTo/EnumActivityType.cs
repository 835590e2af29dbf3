namespace GalmeTo;

/// <summary>
/// Implicit values 0 to 49 up to MeetingBehaviorUpdated; SpeechTimeUpdated restarts at 1000, and
/// RaiseHandsListUpdated is 1001.
/// </summary>
public enum EnumActivityType
{
	SystemStarted,
	SystemStopped,
	MeetingDataUpdated,
	MeetingStarted,
	MeetingStopped,
	ParticipantAdded,
	ParticipantRemoved,
	SessionDataUpdated,
	SessionStarted,
	SessionStopped,
	SessionSuspended,
	SessionResumed,
	DiscussionDataUpdated,
	RequestListUpdated,
	ResponseListUpdated,
	ActiveListUpdated,
	ActiveResponseListUpdated,
	SpecialEquipmentListUpdated,
	SeatAdded,
	SeatUpdated,
	SeatRemoved,
	SeatPriorityButtonActivated,
	SeatPriorityButtonDeactivated,
	ParticipantUpdated,
	VotingDataUpdated,
	VotingStarted,
	VotingStopped,
	VotingOnHold,
	VotingResumed,
	VotingSelected,
	VotingInterimResult,
	AttendanceRegistrationStarted,
	AttendanceRegistrationStopped,
	InterpretationTranslationStarted,
	InterpretationTranslationStopped,
	ServiceCallStarted,
	ServiceCallIsBeingServiced,
	ServiceCallHandled,
	BoothInUse,
	BoothNotInUse,
	DeskAdded,
	DeskRemoved,
	ChannelTestStarted,
	ChannelTestStopped,
	MicrophoneTestStarted,
	MicrophoneTestEnded,
	MicrophoneTestCanceled,
	MicrophoneTestFailed,
	MeetingPreperationStarted,
	MeetingBehaviorUpdated,
	/// <summary>
	/// Additions before this member take 50 onward, so they will not collide with the 1000 range.
	/// </summary>
	SpeechTimeUpdated = 1000,
	RaiseHandsListUpdated
}
