/*
 * A room server snapshot: alive and meeting flags, connection counts, and CPU and link figures,
 * all 0 or false by default. Both time fields default to the same fixed date rather than
 * DateTime.MinValue.
 */
using System;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class RoomServerSimpleStatus
  {
    public bool RoomAlive;
    public bool MeetingActive;
    public int AmountOfConnections;
    public int AmountOfApprovedConnections;
    public int SystemCPUconsumption;
    public int RoomCPUconsumption;
    public int TotalUplink;
    public int TotalDownlink;
    public DateTime currentMachineTime = new DateTime(2000, 1, 1);
    public DateTime cerificateEndTime = new DateTime(2000, 1, 1);
  }
}
