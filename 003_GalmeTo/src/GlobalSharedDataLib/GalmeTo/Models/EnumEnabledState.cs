/*
 * Four states with no explicit values; enabled is 0 and is what an unset field holds.
 */
using System;
using System.Reflection;
namespace GlobalSharedDataLib.GalmeTo.Models
{
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public enum EnumEnabledState
  {
    enabled,
    disabled,
    closed,
    draft
  }
}
