/*
 * Connection status values; none is 0 and is what an unassigned field holds.
 */
namespace GlobalSharedDataLib.GalmeTo.Models.Enums
{
    public enum ConnectionStatus
    {
        none,
        Connected,
        Disconnected,
        OnLandingPage,
        InMeeting,
        InvalidHash
    }
}
