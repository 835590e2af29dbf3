/*
 * Serializable icon placement with a 50 by 50 default size, an X and Y position, a drag-drop type
 * and an integer value starting at 1.
 */
using System;
using System.Reflection;
using GlobalSharedDataLib.GalmeTo.Models.Enums;
using System.Xml.Serialization;

namespace GlobalSharedDataLib.GalmeTo.Models
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class ClassSimplifiedIconObjectBase
	{
		public int Width = 50;
		public int Height = 50;

		public int PositionX;
		public int PositionY;
		public EnumDragDropType type;
		public int Value = 1;

	

	}
}
