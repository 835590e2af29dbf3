/*
 * Supported frame sizes. Each name encodes width x height after an underscore, which lets Width
 * and Height parse it.
 */
using System;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models.Enums
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EasyConfConnectSupportedResolutions
	{
		_1920x1080,
		_1280x720,
		_960x540,
		_640x360,
		_480x270,
		[Obsolete]
		_420x236,
		_320x180
	}
}
