/*
 * System identity, thumbprints, serial number and local endpoint. localPort defaults to 1 and
 * localAddress to empty, while upgradeBytes stays null until set.
 */
using System;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class OwnershipClass
  {
    public byte[] upgradeBytes;
    public Guid SystemGuid;
    public string EasyConfThumbprint = "";
    public string EasyCamThumbprint = "";
    public string EasyConfSerialNumber = "";
    public string systemName = "";
    public int localPort = 1;
    public string localAddress = "";
  }
}
