namespace GlobalSharedDataLib.GalmeTo.Models
{
  /// <summary>
  /// Declares no members and no serialization attributes.
  /// </summary>
  public class LicenseClass
  {
  }
}
