/*
 * Local and public addresses plus three trusted thumbprints. The strings start empty, and
 * localPort starts at -1 rather than 0.
 */
using System;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class RedistDetailClass
  {
    public string LocalIPaddress = "";
    public int localPort = -1;
    public string PublicIPaddress = "";
    public string LocalServerTrustedThumb = "";
    public string LocalServerAsClientTrustedThumb = "";
    public string EasyConfTrustedThumb = "";
  }
}
