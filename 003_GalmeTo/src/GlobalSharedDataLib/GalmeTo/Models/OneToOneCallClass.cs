/*
 * A call between a source channel and a destination channel, with each side's microphone flag. A
 * new instance starts in the Closed state with an empty destination person Guid.
 */
using System;
using System.Reflection;
using GlobalSharedDataLib.GalmeTo.Models.Enums;

namespace GlobalSharedDataLib.GalmeTo.Models
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class OneToOneCallClass
	{
		public int SourceChannelID;

		public bool SourceMicActive;

		public int DestinationChannelID;

		public bool DestMicActive;

		public Guid DestinationPersonID = Guid.Empty;

		public ConnectionState state = ConnectionState.Closed;
	}
}
