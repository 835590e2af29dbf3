using System;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  public static class GlobalData
  {
    public static DateTime GetDateTimeNow()
    {
      return DateTime.Now;
    }
  }
}
