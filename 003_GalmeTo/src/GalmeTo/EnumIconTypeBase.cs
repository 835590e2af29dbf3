/*
 * Icon and touch element kinds with implicit values from Seat 0 to VideoWindow 11, so their order
 * fixes their numbers.
 */
using System;

namespace GalmeTo
{
	[Serializable()]
	[System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public enum EnumIconTypeBase
	{
		Seat,
		VirtualSeat,
		Icon,
		TouchControlAction,
		TouchMVIsetting,
		TouchMVIaction,
		TouchCAMTemplate,
		TouchChangeTemplate,
		TouchChangeRemoteSingle,
		TouchChangeRemoteMulti,
		BrowserWindow,
		VideoWindow
	}
}
