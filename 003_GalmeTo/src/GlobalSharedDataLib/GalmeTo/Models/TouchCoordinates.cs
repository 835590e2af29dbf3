/*
 * A touch position and touch method written as XML attributes. The parameterless constructor
 * leaves X and Y at 0 and touchMethod at its zero value.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;
using GlobalSharedDataLib.GalmeTo.Models.Enums;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class TouchCoordinates
  {
    [XmlAttribute]
    public int X;
    [XmlAttribute]
    public int Y;
    [XmlAttribute]
    public enumTouchMethod touchMethod;

    public TouchCoordinates()
    {
    }

    public TouchCoordinates(int ArgX, int ARgy, enumTouchMethod method)
    {
      X = ArgX;
      Y = ARgy;
      touchMethod = method;
    }
  }
}
