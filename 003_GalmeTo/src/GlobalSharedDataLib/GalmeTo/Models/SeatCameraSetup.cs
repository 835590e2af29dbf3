/*
 * A seat's camera setup plus one color setting for each color configuration.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using GlobalSharedDataLib.GalmeTo.Models;
using GalmeTo;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class SeatCameraSetup : SeatCameraSetupBase
  {
    /// <summary>
    /// XmlElement on a list writes each item as its own ColorSettings element, with no wrapper
    /// element around them.
    /// </summary>
    [XmlElement("ColorSettings")]
    public List<SeatCameraColorSetup> ColorSettings = new List<SeatCameraColorSetup>();

    /// <summary>
    /// Find-or-create: returns the first entry with the given id. Otherwise it adds a new entry
    /// with default values and returns that, so a lookup can grow the list and later edits land in
    /// the stored object.
    /// </summary>
    public SeatCameraColorSetup GetColorSetting(Guid colorConfigurationGuid)
    {
      SeatCameraColorSetup seatCameraColorSetup = ColorSettings.Find((SeatCameraColorSetup s) => s.colorConfigurationId == colorConfigurationGuid);
      if (seatCameraColorSetup == null)
      {
        seatCameraColorSetup = new SeatCameraColorSetup(colorConfigurationGuid);
        ColorSettings.Add(seatCameraColorSetup);
        return seatCameraColorSetup;
      }
      return seatCameraColorSetup;
    }
  }
}
