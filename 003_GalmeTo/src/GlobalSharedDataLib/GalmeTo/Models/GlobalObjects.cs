/*
 * Process-wide statics: a ForceClosing flag and the shared TopSettings instance.
 */
namespace GlobalSharedDataLib.GalmeTo.Models
{
  public static class GlobalObjects
  {
    public static bool ForceClosing;
    public static TopSettings topSettings = new TopSettings();
  }
}
