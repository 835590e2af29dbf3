/*
 * A UI template identified by a numeric ID and a modification time, with optional contents.
 * Omitting the contents in the constructor leaves TemplateContents null.
 */
using System;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class UItemplateDetails
  {
    public long TemplateID;
    public DateTime TemplateModifiedTime;
    public byte[] TemplateContents;

    public UItemplateDetails()
    {
    }

    public UItemplateDetails(long TemplateID, DateTime TemplateModifiedTime, byte[] templateContens = null)
    {
      this.TemplateID = TemplateID;
      this.TemplateModifiedTime = TemplateModifiedTime;
      TemplateContents = templateContens;
    }
  }
}
