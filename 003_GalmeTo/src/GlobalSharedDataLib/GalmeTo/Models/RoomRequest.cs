/*
 * licenseClass stays null and OK stays false until set. ValidRooms starts as an empty list of room
 * Guids.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
namespace GlobalSharedDataLib.GalmeTo.Models
{
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class RoomRequest
  {
    public LicenseClass licenseClass;

    public bool OK;

    public string LicenseServerThumbPrint = "";

    public List<Guid> ValidRooms = new List<Guid>();
  }
}
