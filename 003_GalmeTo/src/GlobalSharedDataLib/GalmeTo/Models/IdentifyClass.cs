/*
 * Plain public fields with simple defaults: Guids start as Guid.Empty, strings as empty text, and
 * numbers and flags as zero or false. The fields up to PreventUpgrade describe the client; the
 * fields from Approved on carry the reply.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using GalmeTo;
using GlobalSharedDataLib.GalmeTo.Models.Enums;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  /// <summary>
  /// Identity of a connecting client, and the server's reply to it.
  /// </summary>
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class IdentifyClass
  {
    public Guid ID = Guid.Empty;
    public string Name = "";
    public IdentityType identityType;
    public Guid SessionID = Guid.Empty;
    public Guid SystemGuid = Guid.Empty;
    public string SystemName = "";
    public Guid HostRoomGuid = Guid.Empty;
    /// <summary>
    /// RequestedReceiveChannels and RedistServerDetails start null, unlike the other collections
    /// here, so readers must check them before use.
    /// </summary>
    public byte[] RequestedReceiveChannels;
    public int VersionUpper;
    public int VersionLower;
    public int VersionBuild;
    public int VersionEasyConfConnect;
    public ClientDeviceApp DeviceApp;
    public bool IsDummyClient;
    public bool RequestLocalServer;
    public bool PreventUpgrade;

    /// <summary>
    /// Approved starts false, so an object that was never answered reads as not approved, with
    /// reason at enum value zero.
    /// </summary>
    public bool Approved;
    public RejectedReason reason;
    public bool HasJoined;
    public bool IsRemoteTechnician;
    public bool IsRemoteManage;
    public string ServerAddress = "";
    public int ServerPort;
    public List<RedistDetailClass> RedistServerDetails;
    public MeetingOwnerInfo MeetingOwnerDetails = new MeetingOwnerInfo();
    public List<string> ReceptionChannelNames = new List<string>();
    public ParticipantContainer participant = new ParticipantContainer();
    /// <summary>
    /// Starts as an empty object, so its lists are empty while meeting, votingActivity and
    /// SessionActivity are null.
    /// </summary>
    public InitialMeetingConditions initialMeetingConditions = new InitialMeetingConditions();

    /// <summary>
    /// When set, homeStreamInfo is the highest resolution the server takes from this client.
    /// </summary>
    public string homeUserSettings;
    public EasyConfConnectSupportedResolutions homeStreamInfo;
  }
}
