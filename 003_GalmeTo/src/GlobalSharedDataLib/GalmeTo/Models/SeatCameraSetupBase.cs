/*
 * Camera position and focus fields shared by the setup and status classes, all written as XML
 * attributes. The byte[] Payload is written as base64 text.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using GalmeTo;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public abstract class SeatCameraSetupBase
  {
    [XmlAttribute]
    public int CamCameraNumber = 1;

    [XmlAttribute]
    public string PT = "";

    [XmlAttribute]
    public string Z = "";

    [XmlAttribute]
    public int CamInputSpeaker;

    [XmlAttribute]
    public int CamPrepos;

    [XmlAttribute]
    public byte[] Payload;

    [XmlAttribute]
    public int PTlength;

    [XmlAttribute]
    public bool Assigned;

    [XmlAttribute]
    public bool BoschHDAssigned;

    [XmlAttribute]
    public int PanasonicFocus = 500;

    [XmlAttribute]
    public int AbsoluteFocusValue;

    [XmlAttribute]
    public EnumViscaFocusMode FocusMode = EnumViscaFocusMode.Auto;

    /// <summary>
    /// Runs after the field initializers, so its values win: CamInputSpeaker 25, CamPrepos 1 and
    /// Payload null. CamCameraNumber repeats its initializer value.
    /// </summary>
    public SeatCameraSetupBase()
    {
      CamInputSpeaker = 25;
      CamCameraNumber = 1;
      CamPrepos = 1;
      Payload = null;
    }
  }
}
