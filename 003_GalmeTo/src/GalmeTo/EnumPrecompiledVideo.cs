/*
 * Video presets by codec and resolution. none is 0, and the others run implicitly from H264_180 1
 * to H265_4K 11.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumPrecompiledVideo
	{
		none = 0,
		H264_180,
		H264_270,
		H264_360,
		H264_236,
		H264_540,
		H264_720,
		H264_1920,
		H264_4K,
		H265_720,
		H265_1920,
		H265_4K
	}
}
