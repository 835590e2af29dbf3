/*
 * IsSet is true once SystemGuid is non-empty; SystemName plays no part in it.
 */
using System;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  public class MeetingOwnerInfo
  {
    public Guid SystemGuid;
    public string SystemName;
    public bool IsSet => SystemGuid != Guid.Empty;
  }
}
