/*
 * Answer data holding a sub-redistribution flag, credential strings, a duration, an id and
 * certificate details. The string fields start empty, and pfxDetails starts as an empty list
 * rather than null.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class OwnershipAnswer
  {
    public bool AllowSubRedistribution;
    public string EmailCredentials = "";
    public string ReportingEmailCredentials = "";
    public int Duration;
    public Guid id;
    public List<PFXdetail> pfxDetails = new List<PFXdetail>();
    public string RequestCertThumbprint = "";
    public string settings = "";
  }
}
