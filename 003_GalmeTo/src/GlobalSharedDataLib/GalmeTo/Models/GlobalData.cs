using System;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  public static class GlobalData
  {
    /// <summary>
    /// Seconds without a message before a connect-server link is dropped.
    /// </summary>
    public static int C_HOME_TCP_TIMEOUT = 3;

    /// <summary>
    /// Servers from these versions on take a separate video link, and high and low quality video.
    /// </summary>
    public const int C_VersionSupportDualConnectionConnect = 110000000;
    public const int C_VersionSupportHQandLQvideo = 110000000;

    public static DateTime GetDateTimeNow()
    {
      return DateTime.Now;
    }
  }
}
