/*
 * Holds the connect server list and the e-mail server list as BindingLists, which raise
 * ListChanged on edits for data binding. Both lists start empty rather than null.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  [Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class LicenseServerData
	{
	  public BindingList<ConnectServerDetails> connectServerDetails = new BindingList<ConnectServerDetails>();
	  public BindingList<EmailServerDetails> connectEmailServerDetails = new BindingList<EmailServerDetails>();
	}
}
