/*
 * Proxy endpoint and credentials. The strings default to empty and ProxyPort to 0 until set.
 */
namespace GlobalSharedDataLib.GalmeTo.Models
{
  public class ProxySettings
  {
    public string ProxyAddress { get; set; } = "";
    public int ProxyPort { get; set; }
    public bool UsePreferedProxyAddress { get; set; }
    public string Username { get; set; } = "";
    public string Password { get; set; } = "";
  }
}
