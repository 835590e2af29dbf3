/*
 * UDP stream packet kinds. After 1 to 3 the numbering jumps to 10, so the later members are 10 to
 * 14.
 */
using System;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models.Enums;

[Serializable]
[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
public enum enumNorriraStreamingUDP
{
	VideoRawH264 = 1,
	VideoRawH264SPS,
	AudioRawOpusMono44800,
	VideoRawH264LQ = 10,
	VideoRawH264SPSLQ,
	Keepalive,
	VideoScreenshareChannel,
	VideoScreenshareChannelLQ
}
