/*
 * A file name with its bytes. The parameterless constructor serves serializers, and the other
 * constructor stores the given array reference without copying it.
 */
using System;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  [Serializable]
  [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class SaveFilePayload
  {
    public string FileName { get; set; }
    public byte[] FileContent { get; set; }

    public SaveFilePayload() { }
    public SaveFilePayload(string fileName, byte[] fileContent)
    {
      FileName = fileName;
      FileContent = fileContent;
    }
  }
}
