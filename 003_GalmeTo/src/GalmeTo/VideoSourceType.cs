/*
 * How a video input is received, by stream method and by H264 or H265 codec, with explicit values
 * 0 to 9.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum VideoSourceType
	{
		BuildInRTSP = 0,
		NDI = 1,
		RTSPalternativeH264 = 2,
		FFmpegAsDemuxerH264 = 3,
		FFmpegAsDemuxerH265 = 4,
		RTPlistenerH264 = 5,
		RTPlistenerH265 = 6,
		RawNalListenerH264 = 7,
		RawNalListenerH265 = 8,
		ManualInserted = 9
	}
}
