/*
 * Reasons a connection ended, with none (0) as the default. Values follow declaration order, so
 * new reasons belong at the end to leave numbers already stored or sent unchanged.
 */
using System;
using System.Reflection;
namespace GlobalSharedDataLib.GalmeTo.Models.Enums
{
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public enum EnumDisconnectedReason
  {
    none,
    ForceCloseApp,
    ForceCloseLocalStream,
    RemoteDisconnectCommand,
    ConnectionIssue,
    LocalDisconnectCommand,
    TimeOutConnection,
    TCPdisconnected,
    ConnectionDetailsChanged,
    DebugForceCableDisconnect,
    DebugStopThread,
    SSLconnectionException,
    UnexpectedAnswerFromServer,
    DisconnectAndReconnectToLocalServer,
    NoConnection,
    DisconnectAndReconnectToLocalhostPort,
    DummyVideo
  }
}
