/*
 * Serializable server entry holding an error flag, a name, a DNS name, a port, a room count, a
 * license-server permission, a parent DNS and a thumbprint. Its string members default to empty.
 */
using System;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models
{
	[Serializable]
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class ConnectServerDetails
	{
		public bool InError { get; set; }
		public string Name { get; set; } = "";
		public string Dns { get; set; } = "";
		public int Port { get; set; }
		public int NRrooms { get; set; }
		public bool AllowedLicenseServer { get; set; }

		public string ParentDNS = "";

		public string ServerThumbPrint = "";

		public ConnectServerDetails()
		{
			
		}
	}
}
