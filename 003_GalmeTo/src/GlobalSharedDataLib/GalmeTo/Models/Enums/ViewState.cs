/*
 * Pages or modes the user view can be in.
 */
namespace GlobalSharedDataLib.GalmeTo.Models.Enums;

public enum ViewState
{
    LandingPage,
    WaitingRoomPage,
    InMeeting,
    TechnicianPage,
    Selection
}
