/*
 * Pan, tilt and zoom of a camera, each read as a string formatted with an optional number format,
 * plus the camera brand.
 */
using System.Globalization;

namespace GalmeTo
{
    public interface IPtz
    {
        string GetP(NumberFormatInfo nfi = null);
        string GetT(NumberFormatInfo nfi = null);
        string GetZ(NumberFormatInfo nfi = null);
        EnumCameraBrand CameraBrand { get; set; }
    }
}
