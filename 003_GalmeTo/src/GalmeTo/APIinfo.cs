/*
 * Name and lower and upper version numbers are written as XML attributes; FixedName is a constant,
 * so it is not serialized.
 */
namespace GalmeTo
{
  using System;
  using System.Reflection;
  using System.Xml.Serialization;

  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class APIinfo
  {
    [XmlAttribute]
    public string Name = "";
  	[XmlAttribute]
    public int VersionLower;
    [XmlAttribute]
    public int VersionUpper;

    public const String FixedName = "Meeting Reporter/Presenter API";
  }
}
