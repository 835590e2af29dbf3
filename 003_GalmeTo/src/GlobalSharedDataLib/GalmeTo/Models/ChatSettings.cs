/*
 * Serializable chat options: an enable flag, two group auto-creation flags and nested connection
 * settings that hold only a URL.
 */
using System;

namespace GlobalSharedDataLib.GalmeTo.Models
{
	[Serializable]
	public class ChatSettings
	{
		public bool EnableChat;
		public bool AutoCreateGroupWithEveryone;
		public bool AutoCreateGroupsForGroups;
		public ChatConnectionSettings ChatConnectionSettings = new ChatConnectionSettings();
	}

	[Serializable]
	public class ChatConnectionSettings
	{
		public string URL = "";
	}
}
