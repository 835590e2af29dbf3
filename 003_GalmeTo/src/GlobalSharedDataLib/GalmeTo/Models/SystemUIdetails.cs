/*
 * UI templates and two image lists for one system Guid. All three lists start empty under either
 * constructor, because field initializers run before each constructor body.
 */
using System;
using System.Collections.Generic;
using System.Reflection;


namespace GlobalSharedDataLib.GalmeTo.Models
{
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class SystemUIdetails
  {
    public Guid SystemGuid;
    public List<UItemplateDetails> uiTemplateDetails = new List<UItemplateDetails>();
    public List<UIimageDetail> UIimageDetails = new List<UIimageDetail>();
    public List<UIimageDetail> GroupImageDetail = new List<UIimageDetail>();

    public SystemUIdetails()
    {
    }

    public SystemUIdetails(Guid SystemGuid)
    {
      this.SystemGuid = SystemGuid;
    }
  }
}
