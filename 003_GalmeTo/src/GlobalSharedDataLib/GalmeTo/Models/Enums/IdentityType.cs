/*
 * Kind of connecting identity, from Room at 0 to NotAssigned at 10.
 */
using System;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models.Enums;

[Serializable]
[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
public enum IdentityType
{
	Room,
	HomeUser,
	RemoteAudio,
	Interpreter,
	RoomCamSoftware,
	RoomServer,
	Special1,
	RoomRedistServer,
	Overlord,
	VideoOnly,
	NotAssigned
}
