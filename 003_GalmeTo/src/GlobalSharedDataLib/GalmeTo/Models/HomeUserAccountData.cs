using System;
using System.Reflection;
using GlobalSharedDataLib.Net.Encryption;
using GlobalSharedDataLib.Net.Utilities;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  /// <summary>
  /// The server and meeting an invitation leads to. The invitation hash is the Base64 text of
  /// this object's XML, compressed and encrypted with Chart.
  /// </summary>
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class HomeUserAccountData
  {
    public string ServerAddress { get; set; } = "";
    public int ServerPort { get; set; }
    public Guid HostRoomGuid { get; set; } = Guid.Empty;
    public Guid RemoteAuthenticationID { get; set; } = Guid.Empty;

    /// <summary>
    /// Null when the hash does not decode.
    /// </summary>
    public static HomeUserAccountData FromHASH(string hash)
    {
      try
      {
        return Serialization.DeserializeObject<HomeUserAccountData>(Chart.Instance.DeCryptDecrompress(Convert.FromBase64String(hash.Trim()), 1));
      }
      catch (Exception)
      {
        return null;
      }
    }

    public string ToHASH()
    {
      return Convert.ToBase64String(Chart.Instance.EncryptCompress(Serialization.SerializeObject<HomeUserAccountData>(this), 1));
    }
  }
}
