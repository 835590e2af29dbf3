/*
 * Command codes exchanged with the server, each with an explicit number. The declaration order
 * therefore never changes a code. The numbers are not contiguous: 19, 21, 30, 119, 124, 127, 133
 * and 134 are unassigned, so casting one of them gives a value that Enum.IsDefined rejects.
 */
using System;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models.Enums;

[Serializable]
[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
public enum EnumServerCommandType
{
	/// <summary>
	/// Zero is the default value of any field of this type, so an uninitialized command reads as
	/// None.
	/// </summary>
	None = 0,
	Disconnect = 1,
	KeepAlive = 2,
	ClientInfo = 3,
	Status = 4,
	YourGuid = 5,
	ForceRestart = 6,
	ShowVideoSource = 7,
	Upgrade = 8,
	HideVideoSource = 9,
	ClientInfoAndroid = 10,
	StatusAndroid = 11,
	test = 12,
	test2 = 13,
	Minimize = 14,
	FullScreen = 15,
	OpenEditWindow = 16,
	ShowImageAtPointer = 17,
	IDcardStatus = 18,
	UpdateClientName = 20,
	OpenEditor = 22,
	IDcardStatusBin = 23,
	SetFixedIpAddress = 24,
	SendAndroidUnicastVideoAddress = 25,
	OpenFileDialog = 26,
	DoMMDvideoRestart = 27,
	MMDlanguageList = 28,
	LocalStreamData = 29,
	AllIconObjectCoordinates = 31,
	ShowVideoChannelSource = 32,
	ClientInfoAPI = 33,
	StatusAPI = 34,
	ShowBrowserCoords = 35,
	BrowserUrls = 36,
	MMDlanguageChannel = 37,
	CameraClientControlCommands = 38,
	OpenEditWindowSecret = 39,
	AnsImages = 40,
	ListOfHashes = 41,
	ShowWaitCursor = 42,
	DirectXmlBasedAPIcommand = 43,
	OpenMMDintents = 44,
	VolumeLevel = 45,
	Upgrade2 = 46,
	OpenEditWindow2 = 47,
	SaveFileDialog = 48,
	CameraClientControlCommandList = 49,
	ShowChatAtCoords = 50,
	ShowAck = 99,
	Show = 100,
	CloseApplication = 101,
	HideSystemUI = 102,
	ShowSystemUI = 103,
	ResetLocalGuid = 104,
	ShowDifference = 105,
	ControlToCamClientData = 106,
	ShowRaw32Bit = 107,
	ChangeVideoChannel = 108,
	GetCamSettings = 109,
	SetCamSettings = 110,
	MVIserverCustomLegendText = 111,
	MeetingToReporter = 112,
	ReporterCustomerArguments = 113,
	SetReporterSettings = 114,
	RawVideo = 115,
	RawVideoAck = 116,
	/// <summary>
	/// Declared before GetLocalDeviceStatus but numbered 118, one above it.
	/// </summary>
	RawVideoNack = 118,
	GetLocalDeviceStatus = 117,
	StartVideoSharing = 120,
	StopVideoSharing = 121,
	MousePosition = 122,
	EmulateClientKeyPress = 123,
	SetStreamOutput = 125,
	UploadEasyConfConnectCertificate = 126,
	SwitchMMDFeed = 128,
	SwitchMMDToFeed_1 = 129,
	SwitchMMDToFeed_2 = 130,
	SwitchMMDToFeed_3 = 131,
	SwitchMMDToFeed_4 = 132,
	NewVideoTemplateConfiguration = 135,
	RequestInitialVideoTemplateConfiguration = 136,
	XMLmetadataUpdate = 137,
	SelectedVideoChannels = 138,
	RawVideoFromRemoteChannels = 139,
	/// <summary>
	/// 65535 is ushort.MaxValue and is the highest code in this type.
	/// </summary>
	Broadcast = 65535,
	/// <summary>
	/// Declared after Broadcast, but its value 140 fits between the lower codes.
	/// </summary>
	ChatEvent = 140
}
