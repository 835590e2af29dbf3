/*
 * Dropdown menu actions numbered 0 to 7, with None at 8 rather than 0. The zero default is
 * therefore WhitebalanceModeSelection.
 */
using System;

namespace NameSpaceMeetingPresenter
{
    [Serializable()]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public enum EnumDropdownMenuAction
    {
        WhitebalanceModeSelection = 0,
        FocusModeSelection = 1,
        ColorConfigurationSelection = 2,
        AreaSelection = 3,
        RoomSelection = 4,
        VideoOutputSelectionClient = 5,
        ExposureModeSelection = 6,
        SelectInterfaceLanguage = 7,
        None = 8
    }
}
