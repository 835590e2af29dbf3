/*
 * Reported camera state: the base fields plus one color setting, created with default values and
 * an empty id.
 */
using System;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class SeatCameraStatus : SeatCameraSetupBase
  {
    public SeatCameraColorSetup ColorStatus = new SeatCameraColorSetup();
  }
}
