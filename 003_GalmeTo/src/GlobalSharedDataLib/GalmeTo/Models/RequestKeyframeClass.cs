/*
 * Names a stream source and two lists of byte stream numbers. Both lists start empty, and the
 * source Guid starts empty.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class RequestKeyframeClass
	{
		public Guid StreamSourceGuid = Guid.Empty;
		public List<byte> streamnumbers = new List<byte>();
		public List<byte> streamnumbersLQ = new List<byte>();
	}
}
