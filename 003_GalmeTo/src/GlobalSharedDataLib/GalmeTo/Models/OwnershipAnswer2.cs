/*
 * Answer data holding a return flag and the customer's name and location in place of credentials.
 * The strings start empty, and pfxDetails starts as an empty list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class OwnershipAnswer2
  {
    public bool IsReturn;
    public string CustomerName = "";
    public string CustomerLocation = "";
    public int Duration;
    public Guid id;
    public List<PFXdetail> pfxDetails = new List<PFXdetail>();
    public string RequestCertThumbprint = "";
  }
}
