/*
 * Packages a list of display objects with a TimeOut value and a GUID; the list starts null.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GalmeTo
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class CamDisplayUIstructure
	{
		public List<CamDisplayObject> displayObjects;

		public int TimeOut;

		public Guid guid = Guid.Empty;
	}
}
