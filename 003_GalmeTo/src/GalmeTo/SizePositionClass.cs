/*
 * Saves a window's full-screen size, location and minimized state. New instances start with size
 * -1, location -6000 and minimized set to true.
 */
using System;
using System.Reflection;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class SizePositionClass
	{
		public int FullScreenSize_X;

		public int FullScreenSize_Y;

		public int FullScreenLocation_X;

		public int FullScreenLocation_Y;

		public bool IsMinimized;

		public SizePositionClass()
		{
			FullScreenSize_X = -1;
			FullScreenSize_Y = -1;
			FullScreenLocation_X = -6000;
			FullScreenLocation_Y = -6000;
			IsMinimized = true;
		}
	}
}
