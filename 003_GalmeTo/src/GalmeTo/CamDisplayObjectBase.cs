/*
 * Provides the fields shared by every drawable shape type: an enabled flag, an int color and a
 * size, plus Id and Anim.
 */
using System;
using System.Reflection;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class CamDisplayObjectBase
	{
		public bool enabled;

		public int color;

		public int size;

		public int Id;

		public int Anim;
	}
}
