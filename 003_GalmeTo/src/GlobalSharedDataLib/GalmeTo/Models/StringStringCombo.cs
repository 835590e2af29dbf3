/*
 * A tag and name pair, both empty by default. The parameterless constructor lets serializers
 * create an instance before filling its fields.
 */
using System;
using System.Reflection;
namespace GlobalSharedDataLib.GalmeTo.Models
{
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class StringStringCombo
  {
    public string tag = "";

    public string name = "";

    public StringStringCombo()
    {
    }

    public StringStringCombo(string tag, string name)
    {
      this.tag = tag;
      this.name = name;
    }
  }
}
