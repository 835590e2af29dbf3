/*
 * Command type codes that mix explicit and implicit values.
 */
namespace NameSpaceMeetingPresenter
{
    public enum EnumFSCommandType
    {
        None,
        Disconnect,
        ReqHandShake = 5,
        /// <summary>
        /// An implicit member is one above the previous member. AnshandShake is 6, and ReqConfig
        /// and AnsConfig become 14 and 15 after AnsImages 13.
        /// </summary>
        AnshandShake,
        ReqImages = 11,
        AnsImages = 13,
        ReqConfig,
        AnsConfig,
        CmdUpgrade = 27,

        CameraNameDisplayRemoteCommand = 38,
        CmdSeatsListUpdated = 40,
        /// <summary>
        /// 41, after CmdSeatsListUpdated 40. ReqCameraGraphics is 42, and after CaptureStatus 48
        /// come CapturePayload 49, ListOfHashes 50 and PreviewImageSend 51.
        /// </summary>
        CameraNameDisplayRemoteAnswer,

        ReqCameraGraphics,

        CaptureStatus = 48,
        CapturePayload,

        ListOfHashes,
        PreviewImageSend,

        ControlToCam = 56,
        UDPipTrafficSony = 61
    }
}
