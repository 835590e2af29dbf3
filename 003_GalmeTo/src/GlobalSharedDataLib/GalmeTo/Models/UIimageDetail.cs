/*
 * An image identified by Guid bytes, with contents, a file name and a group name. Contents are
 * optional in the constructor and stay null when omitted.
 */
using System;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class UIimageDetail
  {
    public byte[] ImageGuidBytes;
    public byte[] imageContents;
    public string filename = "";
    public string Groupname = "";

    public UIimageDetail()
    {
    }

    public UIimageDetail(byte[] ImageGuidBytes, byte[] templateContens = null)
    {
      this.ImageGuidBytes = ImageGuidBytes;
      imageContents = templateContens;
    }
  }
}
