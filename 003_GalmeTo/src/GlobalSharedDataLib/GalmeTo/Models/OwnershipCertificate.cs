/*
 * Customer, server and trust details along with two PFX byte arrays. Defaults are empty strings,
 * ServerPort 443, CreationTime DateTime.MinValue, an empty UniqueRoomGuid and serverType roomLocal
 * (member 0). Both certificate arrays stay null until assigned.
 */
using System;
using System.Reflection;
using GlobalSharedDataLib.GalmeTo.Models.Enums;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class OwnershipCertificate
  {
    public string CustomerName = "";

    public string InstallationLocation = "";

    public string TechnicianEmail = "";

    public byte[] pfxCertificate;

    public byte[] pfxCertificate2;

    public string ServerURL = "";

    public int ServerPort = 443;

    public string TrustedThumbprint = "";

    public bool AllowResyncCertificate;

    public bool ForwardAllRoomTraffic;

    public DateTime CreationTime = DateTime.MinValue;

    public EasyConfConnectServerType serverType;

    public string ServerName = "";

    public Guid UniqueRoomGuid = Guid.Empty;
  }
}
