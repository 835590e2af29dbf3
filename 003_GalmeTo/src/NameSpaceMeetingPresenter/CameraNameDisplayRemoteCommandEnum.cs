/*
 * Remote commands for the camera name display. Blank lines group the members, and all values are
 * implicit from Empty 0.
 */
using System;

namespace NameSpaceMeetingPresenter
{
    [Serializable()]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public enum CameraNameDisplayRemoteCommandEnum
    {
        Empty,

        /// <summary>
        /// These values differ from those of the same-named members in
        /// EnumCameraClientControlCOmmands, where SwitchToInput is 300. The two enums therefore
        /// cannot be converted into each other by casting the number.
        /// </summary>
        SwitchToInput,
        StartScrolling,
        StopScrolling,
        SetAnotherParticipant,
        RemoveNameOrSpeechtime,
        ShowMeetingPresenter,
        HideMeetingPresenter,
        SetAmountOfSpeakers,

        /// <summary>
        /// Blank lines do not affect numbering: NewLogo follows SetAmountOfSpeakers 8 and is 9.
        /// </summary>
        NewLogo,
        NewBGText,
        NewBG,
        NewFG,

        CamStartRecording,
        CamStopRecording,

        CamStatusMessage,
        CamStatusSpaceAvailMessage,

        SerialDataSend,
        SerialDataReceive,

        ShowTestTextImage,

        SettingsCamera,
        RestartMachine,
        ShutDownMachine,
        JustRestartMVIcam,

        SetSpeakerInFreeze,

        PostProcessingValues,
        SetRTSPaddress
    }
}
