/*
 * Per-camera image settings written as XML attributes and keyed by colorConfigurationId, the id
 * that SeatCameraSetup.GetColorSetting searches by. Field initializers supply the defaults, for
 * example 50 for brightness, contrast and saturation. The Guid constructor sets only the id, and
 * the parameterless constructor lets XmlSerializer create instances.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using GlobalSharedDataLib.GalmeTo.Models;
using GalmeTo;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class SeatCameraColorSetup
  {
    [XmlAttribute]
    public Guid colorConfigurationId = Guid.Empty;

    [XmlAttribute]
    public int EffectSharpen;

    [XmlAttribute]
    public int EffectBrightness = 50;

    [XmlAttribute]
    public int EffectContrast = 50;

    [XmlAttribute]
    public int EffectSaturation = 50;

    [XmlAttribute]
    public int EffectColorGain = 4;

    [XmlAttribute]
    public int EfectHue = 7;

    [XmlAttribute]
    public int EffectGamma;

    [XmlAttribute]
    public EnumViscaWhiteBalanceMode EffectWBmode;

    [XmlAttribute]
    public int EffectWBred;

    [XmlAttribute]
    public int EffectWBBlue;

    [XmlAttribute]
    public EnumViscaExposureMode ExposureMode;

    [XmlAttribute]
    public int ExposureIrisValue = 16;

    [XmlAttribute]
    public int ExposureShutterValue = 5;

    [XmlAttribute]
    public int ExposureGainValue = 5;

    public SeatCameraColorSetup()
    {
    }

    public SeatCameraColorSetup(Guid colorConfigurationGuid)
    {
      colorConfigurationId = colorConfigurationGuid;
    }

    /// <summary>
    /// Copies all 15 fields. Each one is a Guid, int or enum, so the copy shares nothing with the
    /// source. A field added to the class must also be added here, or clones will fall back to that
    /// field's initializer value.
    /// </summary>
    public SeatCameraColorSetup Clone()
    {
      return new SeatCameraColorSetup
      {
        colorConfigurationId = colorConfigurationId,
        EffectSharpen = EffectSharpen,
        EffectBrightness = EffectBrightness,
        EffectContrast = EffectContrast,
        EffectSaturation = EffectSaturation,
        EffectColorGain = EffectColorGain,
        EfectHue = EfectHue,
        EffectGamma = EffectGamma,
        EffectWBmode = EffectWBmode,
        EffectWBred = EffectWBred,
        EffectWBBlue = EffectWBBlue,
        ExposureMode = ExposureMode,
        ExposureIrisValue = ExposureIrisValue,
        ExposureShutterValue = ExposureShutterValue,
        ExposureGainValue = ExposureGainValue
      };
    }
  }
}
