/*
 * Client platforms; values follow declaration order, so inserting a member shifts every later
 * value, including numbers already stored.
 */
using System;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models.Enums
{
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public enum ClientDeviceApp
    {
        Windows_X32,
        Windows_X64,
        AppleIOS,
        AppleMACOS,
        Android,
        WebRTC,
        DisplayClient
    }
}
