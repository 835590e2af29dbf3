/*
 * Client settings shared through GlobalObjects.topSettings: proxy, application settings, join and
 * microphone behavior flags, port choice and version numbers. The nested objects start non-null;
 * the flags and numbers start false or zero.
 */
namespace GlobalSharedDataLib.GalmeTo.Models
{
  public class TopSettings
  {
    public ProxySettings ProxySettings { get; set; } = new ProxySettings();

    /// <summary>
    /// A field, because the connection code passes it by reference.
    /// </summary>
    public int connectionMethod;

    public ApplicationSettings applicationSettings { get; set; } = new ApplicationSettings();
    public bool PreventUpgrade { get; set; }
    public bool InstantJoin { get; set; }
    public bool InstantMic { get; set; }
    public bool AutoListenToFloorWhenSpeaking { get; set; }
    public bool UseAlternativePort { get; set; }
    public int VersionUpper { get; set; }
    public int VersionLower { get; set; }
    public int VersionBuild { get; set; }
  }
}
