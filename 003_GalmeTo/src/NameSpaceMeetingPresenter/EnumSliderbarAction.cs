/*
 * Slider targets for camera image settings, numbered 0 to 9, with None at 10. The zero default is
 * therefore WhiteBalanceRedGain.
 */
using System;

namespace NameSpaceMeetingPresenter
{
    [Serializable()]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public enum EnumSliderbarAction
    {
        WhiteBalanceRedGain = 0,
        WhiteBalanceBlueGain = 1,
        AbsoluteFocus = 2,
        ExposureIrisValue = 3,
        ExposureShutterValue = 4,
        ExposureGainValue = 5,
        SharpnessValue = 6,
        BrightnessValue = 7,
        ContrastValue = 8,
        SaturationValue = 9,
        None = 10
    }
}
