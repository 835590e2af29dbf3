using System;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models.Enums;

[Serializable]
[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
public enum enumNorriraStreamingTCP
{
	none = 0,
	KeepAlive = 1,
	Identify = 2,
	RequestVideoQuality = 3,
	RequestAudioChannel = 4,
	RequestVideoChannel = 5,
	ClaimOwnership = 6,
	BoschSWSMD = 7,
	ToAllClearSpeakers = 8,
	ToAllClearRequests = 9,
	BoschSWSMDsimple = 10,
	ToAllTriggerMicON = 11,
	ToAllTriggerMic = 12,
	ToAllUpdateSpeechtime = 13,
	ToAllNewGlobalSpeechtime = 14,
	ToAllStartVote = 15,
	ToAllStopVote = 16,
	ToAllClearVote = 17,
	ToAllHoldVote = 18,
	ToAllResumeVote = 19,
	ToAllTriggerMicOFF = 20,
	ToAllToggleRequestPerson = 21,
	ToAllDeleteSpeaker = 22,
	ToAllStartAgenda = 23,
	ToAllStopAgenda = 24,
	ToAllStartMeeting = 25,
	ToAllStopMeeting = 26,
	/// <summary>
	/// Values jump from 26 to 29 here.
	/// </summary>
	HomeClientConnectionResponse = 29,
	RequestMike = 31,
	DoDisconnect = 32,
	TellUIdetails = 33,
	SendUIcontent = 34,
	ToAllTriggerResponse = 35,
	ToAllNewGlobalGroupSpeechtime = 36,
	AddAllNewGlobalGroupSpeechtime = 37,
	ToAllAddRequest = 38,
	ToAllDiscMode = 39,
	ToAllMaxSpeakers = 40,
	AllSeats = 41,
	ToAllDeleteRequest = 42,
	ToAllDiscussiontemplate = 43,
	Upgrade = 44,
	RawAVdata = 45,
	AVsyncMessage = 46,
	XMLapiTunnel = 47,
	ControlClientTunnel = 48,
	JoinMeeting = 49,
	RequestKeyframe = 50,
	CustomCommands = 51,
	StartScreenSharing = 52,
	StopScreenSharing = 53,
	RequestScreenSharing = 54,
	ConnectClientDeviceStatus = 55,
	MouseCoordinates = 56,
	mySettings = 57,
	TCPIPtunnel = 58,
	ConnectServers = 59,
	AddRoomRequest = 60,
	RemoveRoomRequest = 61,
	ScreenSharingIsLive = 62,
	/// <summary>
	/// Values jump from 62 to 65.
	/// </summary>
	RequestEchoAudio = 65,
	StartEchoAudioRecord = 66,
	StopEchoAudioRecord = 67,
	ToAllTriggerRaiseHands = 68,
	ToAllDeleteRaiseHands = 69,
	SendRemoteParticipationProfile = 70,
	ApproveDelegateFromWaitingList = 71,
	ToAllRequestsTemplate = 72,
	OneToOneCall = 73,
	SendDelegateToWaitingList = 74,
	UpdateStatistics = 75,
	ToAllClearAmountSpoken = 76
}
