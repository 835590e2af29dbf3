/*
 * Pairs a number with an Occupied flag. The only constructor sets the number and leaves Occupied
 * false.
 */
using System;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class OccupiedNumberClass
	{
		public bool Occupied;

		public int number;

		public OccupiedNumberClass(int number)
		{
			this.number = number;
		}
	}
}
