/*
 * Control modes with explicit values 0 to 13. They cover speaker, request, voting, meeting and
 * agenda button presses, plus attendance and camera.
 */
using System;

namespace NameSpaceMeetingPresenter
{
    [Serializable()]
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public enum EnumControlMode
    {
        None = 0,
        Speaker = 1,
        Request = 2,
        VotingStartPressed = 3,
        VotingStartAdhocPressed = 4,
        VotingStopPressed = 5,
        VotingHoldPressed = 6,
        VotingResumePressed = 7,
        MeetingStartPressed = 8,
        MeetingStopPressed = 9,
        AgendaStartPressed = 10,
        AgendaStopPressed = 11,
        Attendance = 12,
        Camera = 13
    }
}
