/*
 * A certificate entry holding PFX contents and password bytes, a subject, an expiry time and file
 * details. ToString produces its list label.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class PFXdetail : PFXdetailBase
  {
    public override string ToString()
    {
      // Produces "(" + short date + ") " + Subject. The date format follows the current culture,
      // and an unset Expires prints DateTime.MinValue's date.
      return "(" + Expires.ToShortDateString() + ") " + Subject;
    }
  }

  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class PFXdetailBase
  {
    public Guid id = Guid.NewGuid();

    public string Subject = "";

    public DateTime Expires = DateTime.MinValue;

    public byte[] certificatePfxContents;

    public byte[] certificatePfxPassword;

    public string fileName = "";

    public DateTime LastCertFilenameStamp = DateTime.MinValue;

    public bool StoreAsRDPcertificate = true;

    public bool special = false;

    /// <summary>
    /// Excluded from XML, so after XmlSerializer reads an entry, DoReload is true again from its
    /// initializer.
    /// </summary>
    [XmlIgnore]
    public bool DoReload = true;
  }
}
