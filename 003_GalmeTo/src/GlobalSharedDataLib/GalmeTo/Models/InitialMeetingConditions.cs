using System;
using System.Collections.Generic;
using System.Reflection;
using GalmeTo;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  /// <summary>
  /// The meeting as it stands when a client is approved.
  /// </summary>
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class InitialMeetingConditions
  {
    public MeetingObject meeting;
    public List<SeatActivity> activeSeats = new List<SeatActivity>();
    public List<Guid> requestList = new List<Guid>();
    public List<Guid> raisehandslist = new List<Guid>();
    public VotingActivity votingActivity;
    public SessionActivity SessionActivity;
  }
}
