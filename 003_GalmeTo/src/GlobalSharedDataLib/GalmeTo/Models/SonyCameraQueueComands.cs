/*
 * A queued camera command made of a command type and an apiCmd structure. The chosen constructor
 * adds whichever data it takes: pan, tilt and zoom, a preset number, a URL payload, or a byte
 * payload. A DoCancel flag is also carried. Fields a constructor does not set keep their defaults:
 * zeros, a null payload and an empty URLpayload.
 */
using GlobalSharedDataLib.GalmeTo.Models.Enums;
using GalmeTo;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  public class SonyCameraQueueComands
  {
    public CamClientCommandsStructure apiCmd;

    public EnumSonyCamCommandType type;

    public SeatCameraSetup seatje;

    public float pan;

    public float tilt;

    public float zoom;

    public int value;

    public byte[] payload;

    public bool DoCancel = false;

    public string URLpayload = "";

    public SonyCameraQueueComands(CamClientCommandsStructure apiCmd, EnumSonyCamCommandType type, float pan, float tilt, float zoom, SeatCameraSetup seatje)
    {
      this.type = type;
      this.pan = pan;
      this.tilt = tilt;
      this.zoom = zoom;
      this.seatje = seatje;
      this.apiCmd = apiCmd;
    }

    /// <summary>
    /// PreposID is stored in value; leaving it out stores 0.
    /// </summary>
    public SonyCameraQueueComands(CamClientCommandsStructure apiCmd, EnumSonyCamCommandType type, SeatCameraSetup seatje, int PreposID = 0)
    {
      this.type = type;
      this.seatje = seatje;
      value = PreposID;
      this.apiCmd = apiCmd;
    }

    public SonyCameraQueueComands(CamClientCommandsStructure apiCmd, EnumSonyCamCommandType type, SeatCameraSetup seatje, string URLpayload)
    {
      this.type = type;
      this.seatje = seatje;
      this.URLpayload = URLpayload;
      this.apiCmd = apiCmd;
    }

    /// <summary>
    /// Builds a fresh setup holding only the camera number. The setup's other fields come from the
    /// base constructor defaults.
    /// </summary>
    public SonyCameraQueueComands(CamClientCommandsStructure apiCmd, EnumSonyCamCommandType type, int camNumber, string URLpayload)
    {
      this.type = type;
      seatje = new SeatCameraSetup();
      seatje.CamCameraNumber = camNumber;
      this.URLpayload = URLpayload;
      this.apiCmd = apiCmd;
    }

    public SonyCameraQueueComands(CamClientCommandsStructure apiCmd, EnumSonyCamCommandType type, SeatCameraSetup seatje, byte[] payload)
    {
      this.type = type;
      this.seatje = seatje;
      this.payload = payload;
      this.apiCmd = apiCmd;
    }

    /// <summary>
    /// Leaves seatje null.
    /// </summary>
    public SonyCameraQueueComands(CamClientCommandsStructure apiCmd, EnumSonyCamCommandType type)
    {
      this.type = type;
      this.apiCmd = apiCmd;
    }
  }
}
