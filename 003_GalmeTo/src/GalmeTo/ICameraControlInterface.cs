/*
 * Contract for a camera controller: asynchronous keep-alive and PTZ reading and writing, a
 * synchronous move that takes speeds, and Dispose.
 */
using System.Threading.Tasks;

namespace GalmeTo
{
    public interface ICameraControlInterface : System.IDisposable
    {
        Task<bool> SendKeepAlive();
        Task<IPtz> GetPtzAsync();
        Task<bool> SetPtzAsync(IPtz ptzPosition);
        void Move(int panSpeed, int tiltSpeed, int zoomSpeed);
    }
}
