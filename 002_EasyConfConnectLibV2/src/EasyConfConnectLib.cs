using EasyConfConnectLibV2.Net;
using EasyConfConnectLibV2.Net.Models.Api;
using EasyConfConnectLibV2.Net.Utilities;
using GlobalSharedDataLib.GalmeTo.Models;
using GlobalSharedDataLib.GalmeTo.Models.Enums;
using GlobalSharedDataLib.Net.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EasyConfConnectLibV2
{
    /// <summary>
    /// This library allows a client to interact with EasyConf Connect. Similar to EasyConfV2.Net3.NetUtil
    /// </summary>
    public class EasyConfConnectLib : IDisposable
    {
        private bool RealDelegate = true;

        private static readonly Logger log = new Logger();

        public Guid SystemID { get; set; } = Guid.NewGuid();
        public List<Participant> Participants { get; } = new List<Participant>();
        public List<AudioChannel> AudioChannels { get; private set; } = new List<AudioChannel>();
        public Meeting MeetingInfo { get; private set; } = new Meeting();
        public VotingInfo VotingInfo { get; private set; } = new VotingInfo();
        public AgendaItem AgendaInfo { get; private set; } = new AgendaItem();
        public OneToOneCallClass oneToOneCall { get; set; } = new OneToOneCallClass();

        /// <summary>
        /// the reason the client has been rejected from the call. For retro-compatibility
        /// </summary>
        private RejectedReason? rejectedReason;

        /// <summary>
        /// the reason the client has been rejected from the call
        /// </summary>
        public RejectedReason RejectedReason
        {
            // Before any reason has been set, MissingInvitationFile is reported. Reset sets the reason
            // to none explicitly.
            get => rejectedReason ?? RejectedReason.MissingInvitationFile;
            private set
            {
                // The change event fires only when the value actually differs, so setting the same
                // reason twice notifies subscribers once.
                bool HasChanged = rejectedReason != value;
                rejectedReason = value;
                if (HasChanged)
                {
                    OnRejectedReasonChange?.Invoke(value);
                }
            }
        }

        /// <summary>
        /// ViewState backing variable for legacy support
        /// </summary>
        private ViewState _viewState;

        /// <summary>
        /// ViewState is where the client is located in the norrira-connectserver. When transitioning to Viewstate.InSession, the library will start sending and receiving Audio/Video streams
        /// </summary>
        public ViewState viewState
        {
            get => _viewState;
            private set
            {
                // Subscribers, including the constructor handler that requests video channels, run
                // only when the state actually changes.
                bool HasChanged = _viewState != value;
                _viewState = value;
                if (HasChanged)
                {
                    OnViewStateChange?.Invoke(value);
                }
            }
        }

        /// <summary>
        /// AccountData is used to connect to the norrira-connectserver
        /// </summary>
        public HomeUserAccountData AccountData { get; private set; }

        public Participant CurrentParticipant { get; private set; }
        public bool IsConnected => streamChannel != null;
        public bool ScreenShareState;
        public StreamQuality PreferredStreamQuality => streamQualityManager.PreferredStreamQuality;
        public StreamQuality PreferredStreamQualityScreenShare => streamQualityManager.PreferredStreamQualityScreenShare;
        public VideoQuality videoQuality { get; private set; }

        /// <summary>
        /// Listen to this action to send an approved action to the ui, so it can move to the next page
        /// </summary>
        public event Action OnApproved;

        /// <summary>
        /// Listen to this action to send a reject action to the ui, so it can move to the next page
        /// </summary>
        public event Action<RejectedReason> OnRejectedReasonChange;

        public event Action<Meeting> OnMeetingInfoChange;
        public event Action<List<AudioChannel>> OnAudioChannelsChange;
        public event Action<AgendaItem> OnAgendaInfoChange;
        public event Action<VotingInfo> OnVotingInfoChange;
        public event Action<ViewState> OnViewStateChange;
        public event Action<Participant> OnParticipantChange;

        public event Action<PacketAndStamp> OnVideoFrame;
        public event Action<PacketAndStamp> OnAudioSample;

        /// <summary>
        /// Action called every time the client uses a different stream quality, recommended to subscribe to this action afte the Approved action was fired
        /// </summary>
        public event Action<StreamQuality> OnStreamQualityChange;

        /// <summary>
        /// Action called every time the client uses a different stream quality for screenshare, recommended to subscribe to this action afte the Approved action was fired
        /// </summary>
        public event Action<StreamQuality> OnStreamQualityScreenShareChange;

        public event Action<int> OnMicrophoneVolumeChange;
        public event Action<SystemUIdetails> OnUIDetails;
        public event Action<IdentifyClass> OnIdentityUpdated;
        public event Action<Byte[]> OnControlClientTunnelData;
        public event Action<Byte[]> OnUpgradeReceived;
        public event Action<OneToOneCallClass> OnOneToOneReceived;
        public event Action OnRequestKeyframe;

        public event Action<Object> CertificateError;
        public event Action<Object> OnDisconnect;
        public event Action<Boolean> OnActiveMicChanged;
        public event Action<Boolean> OnScreenShareStateChanged;
        public event Action OnDedicatedVideoConnected;
        public event Action RestartEncoder;
        public event Action<VideoQuality> ScreenQualityChanged;

        /// <summary>
        /// Gets the context for the underlaying streaming channel. Can be used to access certain properties relevant, such as controlState.
        /// </summary>
        [Obsolete("Here for legacy reasons, but all logic should be managed through EasyConfConnectLib")]
        public ReceiveStreamClass StreamChannel => streamChannel;

        private ReceiveStreamClass streamChannel;
        private GalmeTo.VotingActivity lastVotingActivity;
        private GalmeTo.SessionActivity lastSessionActivity;
        private GalmeTo.ParticipantActivity lastParticipantActivity;
        private readonly StreamQualityManager streamQualityManager;
        private readonly ClientDeviceApp deviceApp;
        private bool lastApprovedValue;
        private int microphoneStatusListOrder;
        private TopSettings topsettings;
        private Boolean OldJoined;
        private Boolean PermanentLowQuality;
        /// <summary>
        /// Six slots, where index 0 is local video channel 1. The byte value is the stream number,
        /// and 0 means no stream is requested.
        /// </summary>
        public Byte[] videoChannels { get; private set; } = new Byte[6];
        private List<PacketAndStamp> mainScreenStamps = new List<PacketAndStamp>();
        private int LastHighestStampsDiff;
        private int ReceivedStreamAlarmCount;
        private int LowAndHightTestTimeCount;
        private int ReceivedStreamAlarmCountMax;
        private int ReceivedStreamOKCount;
        /// <summary>
        /// This is measured in timing windows, not single packets: each step counts one measurement
        /// taken at least 500 ms apart.
        /// </summary>
        private int AmountOfPacketsBeforeRenegotiate = 400;
        private const int C_InitialReattemptFramesCount = 150;
        private const int C_ContinuedReattemptFramesCount = 300;

        public EasyConfConnectLib(ClientDeviceApp deviceApp, TopSettings topsettings, Boolean RealDelegate = true)
        {
            // Initialize Variables
            this.RealDelegate = RealDelegate;
            this.deviceApp = deviceApp;
            this.topsettings = topsettings;

            this.OnRejectedReasonChange += (reason) =>
            {
                log.Info($"Rejected reason: {reason}");
            };

            this.OnMeetingInfoChange += (info) =>
            {
                MeetingInfo = info;
            };

            this.OnVotingInfoChange += (info) =>
            {
                VotingInfo = info;
            };

            this.OnAgendaInfoChange += (info) =>
            {
                AgendaInfo = info;
            };

            // Every view change resets all six video slots and selects stream 1 in slot 0 for
            // Selection and InMeeting. Any earlier RequestVideoChannel choices are lost at this
            // point.
            this.OnViewStateChange += (state) =>
            {
                // Set up the video channels to the correct values
                for (int i = 0; i < videoChannels.Length; i++)
                {
                    videoChannels[i] = 0;
                }
                // Other states, including LandingPage and WaitingRoomPage, send all-zero slots.
                if (state == ViewState.Selection)
                {
                    videoChannels[0] = 1;
                }
                else if (state == ViewState.InMeeting)
                {
                    videoChannels[0] = 1;

                    // Session and voting activity that arrived before InMeeting was stored but not
                    // shown. It is replayed here so the agenda and voting state are up to date as
                    // soon as the meeting opens.
                    if (lastSessionActivity != null)
                    {
                        this.OnSessionActivity(lastSessionActivity);
                    }

                    // Only an open vote or an authorisation change is replayed when entering the
                    // meeting. A closed vote is not shown again.
                    if (lastVotingActivity != null && (lastVotingActivity.Type == GalmeTo.EnumActivityType.VotingStarted || lastVotingActivity.Type == GalmeTo.EnumActivityType.VotingAuthorisationChange))
                    {
                        this.OnVotingActivity(lastVotingActivity);
                    }
                }
                // This dereferences streamChannel. Any view state change must therefore happen
                // while a channel exists. Connect leaves the meeting before it drops the old channel.
                streamChannel.RequestVideoChannels(videoChannels);
                log.Info($"View state changed to {state}");
            };

            this.streamQualityManager = new StreamQualityManager(this);
            this.streamQualityManager.OnStreamQualityChanged += (quality) =>
            {
                this.OnStreamQualityChange?.Invoke(quality);
            };
            this.streamQualityManager.OnStreamQualityScreenShareChanged += (quality) =>
            {
                this.OnStreamQualityScreenShareChange?.Invoke(quality);
            };
            // Registered after the MeetingInfo handler above, so MeetingInfo is already updated
            // when the approval edge is checked. Only a false-to-true change raises OnApproved.
            this.OnMeetingInfoChange += (info) =>
            {
                if (info.Approved && !lastApprovedValue)
                {
                    OnApproved?.Invoke();
                    // After approval the first attempt to raise quality comes after 150 windows
                    // instead of 400.
                    AmountOfPacketsBeforeRenegotiate = C_InitialReattemptFramesCount;

                }
                lastApprovedValue = info.Approved;
            };
        }

        public EasyConfConnectLib(ClientDeviceApp deviceApp, TopSettings topsettings, HomeUserAccountData account) : this(deviceApp, topsettings)
        {
            this.Connect(account);
        }

        /// <summary>
        /// Establishes a connection with the NORRIRA ConnectServer
        /// </summary>
        public void Connect(String hash)
        {
            if (String.IsNullOrEmpty(hash))
            {
                RejectedReason = RejectedReason.MissingInvitationFile;
                return;
            }
            HomeUserAccountData accountData = HomeUserAccountData.FromHASH(hash);
            
            Connect(accountData);
        }

        /// <summary>
        /// Establishes a connection with the NORRIRA ConnectServer
        /// </summary>
        public void Connect(HomeUserAccountData accountData)
        {
            // Reconnecting stops the earlier channel, removes its handlers and clears all state from
            // its connection before the new channel is created.
            if (streamChannel != null)
            {
                this.Disconnect();
                this.Reset();
            }
            if (accountData != null)
            {
                this.AccountData = accountData;
                log.Info($"Connecting to {accountData.ServerAddress}:{accountData.ServerPort}, host: {accountData.HostRoomGuid}");
                streamChannel = new ReceiveStreamClass(accountData, this.SystemID, "HomeUser", RealDelegate, this.topsettings, this.deviceApp);
                streamChannel.OnMessageReceived += (type, data) =>
                {
                    log.Debug($"Message received: {type}, data size: {data.Length}");
                };
                streamChannel.OnRejectedReasonChange += StreamChannel_OnRejectedReasonChange;
                streamChannel.OnDisconnected += this.StreamChannel_OnDisconnected;
                streamChannel.OnStreamMessageReceived += this.StreamChannel_OnStreamMessageReceived;
                streamChannel.OnMessageReceived += this.StreamChannel_OnMessageReceived;
                streamChannel.OnAudioPacketReceived += this.StreamChannel_OnAudioPacketReceived;
                streamChannel.OnVideoPacketReceived += this.StreamChannel_OnVideoPacketReceived;
                streamChannel.CertificateError += StreamChannel_CertificateError;
                streamChannel.ActiveStatusUpdated += StreamChannel_ActiveStatusUpdated;
                streamChannel.OnDedicatedVideoConnected += StreamChannel_OnDedicatedVideoConnected;
                streamChannel.Start();
                // Subscribers receive the starting quality right after the stream starts.
                this.OnStreamQualityChange?.Invoke(this.streamQualityManager.PreferredStreamQuality);
                // The initial reason is taken from the channel's identity once Start returns.
                this.RejectedReason = this.streamChannel.controlState.myIdentity.reason;
            }
            else
            {
                this.RejectedReason = RejectedReason.MissingInvitationFile;
            }
        }

        private void StreamChannel_OnDedicatedVideoConnected()
        {
            OnDedicatedVideoConnected?.Invoke();
        }

        private void StreamChannel_ActiveStatusUpdated(bool obj)
        {
            OnActiveMicChanged?.Invoke(obj);
        }

        /// <summary>
        /// These two rejections send the view back instead of leaving the client rejected: no
        /// screen-share slot returns to WaitingRoomPage, and no video slot returns to Selection.
        /// </summary>
        private void StreamChannel_OnRejectedReasonChange(RejectedReason obj)
        {
            this.RejectedReason = obj;
            if(this.RejectedReason == RejectedReason.Noscreenshareslots)
            {
                this.viewState = ViewState.WaitingRoomPage;
            }
            if (this.RejectedReason == RejectedReason.Novideoslots)
            {
                this.viewState = ViewState.Selection;
            }
        }

        private void StreamChannel_CertificateError(Object obj)
        {
            CertificateError?.Invoke(obj);
        }

        /// <summary>
        /// Disconnects the user from EasyConf, clearing ressources. Should always be called explicitly
        /// </summary>
        public void Disconnect()
        {
            // LeaveMeeting runs first so the leave message goes out while the channel still
            // exists.
            this.LeaveMeeting();
            if (streamChannel != null)
            {
                streamChannel.Stop();
                // A new lambda is a different delegate from the one added in Connect, so this
                // removal has no effect.
                streamChannel.OnMessageReceived -= (type, data) =>
                {
                    log.Debug($"Message received: {type}, data size: {data.Length}");
                };
                streamChannel.OnRejectedReasonChange -= StreamChannel_OnRejectedReasonChange;
                streamChannel.OnDisconnected -= this.StreamChannel_OnDisconnected;
                streamChannel.OnStreamMessageReceived -= this.StreamChannel_OnStreamMessageReceived;
                streamChannel.OnMessageReceived -= this.StreamChannel_OnMessageReceived;
                streamChannel.OnAudioPacketReceived -= this.StreamChannel_OnAudioPacketReceived;
                streamChannel.OnVideoPacketReceived -= this.StreamChannel_OnVideoPacketReceived;
                streamChannel.CertificateError -= StreamChannel_CertificateError;
                streamChannel.ActiveStatusUpdated -= StreamChannel_ActiveStatusUpdated;
                streamChannel.OnDedicatedVideoConnected -= StreamChannel_OnDedicatedVideoConnected;
            }
            streamChannel = null;
        }

        /// <summary>
        /// Called when we are shut off the server, and the connection is closed
        /// </summary>
        private void StreamChannel_OnDisconnected()
        {
            // An empty Meeting is sent out first, so the approval handler records false and a
            // later approval fires OnApproved again.
            this.MeetingInfo = new Meeting();
            this.OnMeetingInfoChange?.Invoke(this.MeetingInfo);
            this.Reset();
            OnDisconnect?.Invoke(true);
        }

        private void Reset()
        {
            this.RejectedReason = RejectedReason.none;
            this.Participants.Clear();
            this.CurrentParticipant = null;
            this.AudioChannels.Clear();
            this.VotingInfo = new VotingInfo();
            this.AgendaInfo = new AgendaItem();
            this.viewState = ViewState.LandingPage;
            this.lastVotingActivity = null;
            this.lastSessionActivity = null;
            this.lastParticipantActivity = null;
            for (int i = 0; i < videoChannels.Length; i++)
            {
                videoChannels[i] = 0;
            }
            this.lastApprovedValue = false;
        }

        /// <summary>
        /// Called every time data from any topic is received 
        /// </summary>
        private void StreamChannel_OnStreamMessageReceived(enumNorriraStreamingTCP type, byte[] data)
        {
            switch (type)
            {
                case enumNorriraStreamingTCP.HomeClientConnectionResponse:
                    IdentifyClass identity = Serialization.DeserializeObject<IdentifyClass>(data);
                    log.Debug($"{type}, name: {identity.participant.ParticipantData}, Present: {identity.participant.ParticipantData.Present}");
                    this.InitializeAllData(identity);
                    log.Debug($"{type}, name: {identity.participant.ParticipantData}, Participants count: {Participants.Count}");
                    OnIdentityUpdated?.Invoke(identity);

                    // PermanentLowQuality is cleared only when HasJoined goes from false to true.
                    if (!OldJoined && identity.HasJoined)
                    {
                        PermanentLowQuality = false;
                    }
                    OldJoined = identity.HasJoined;
                    break;

                case enumNorriraStreamingTCP.NorriraStreaming_OneToOne_Request:
                    this.oneToOneCall = new OneToOneCallClass();
                    this.OnOneToOneReceived?.Invoke(this.oneToOneCall);
                    break;

                case enumNorriraStreamingTCP.StartScreenSharing:
                    IdentifyClass identify = Serialization.DeserializeObject<IdentifyClass>(data);
                    this.ProcessScreenShareActivity(identify.participant, type);
                    break;

                case enumNorriraStreamingTCP.ScreenSharingIsLive:
                    GalmeTo.ParticipantContainer container = Serialization.DeserializeObject<GalmeTo.ParticipantContainer>(data);
                    this.ProcessScreenShareActivity(container, type);
                    break;

                case enumNorriraStreamingTCP.StopScreenSharing:
                    GalmeTo.ParticipantContainer container2 = Serialization.DeserializeObject<GalmeTo.ParticipantContainer>(data);
                    this.ProcessScreenShareActivity(container2, type);
                    break;

                case enumNorriraStreamingTCP.ConnectClientDeviceStatus:
                    List<ConnectClientDeviceStatus> deviceStatus = Serialization.DeserializeObject<List<ConnectClientDeviceStatus>>(data);
                    // Only the status for this SystemID is applied. If no entry matches, Find
                    // returns null and nothing happens.
                    this.ProcessDeviceStatusActivity(deviceStatus.Find((ConnectClientDeviceStatus d) => d.DeviceGuid == this.SystemID));
                    break;
                case enumNorriraStreamingTCP.TellUIdetails:
                    SystemUIdetails uidetails = Serialization.DeserializeObject<SystemUIdetails>(data);
                    OnUIDetails?.Invoke(uidetails);
                    break;

                case enumNorriraStreamingTCP.ControlClientTunnel:
                    OnControlClientTunnelData?.Invoke(data);
                    break;

                case enumNorriraStreamingTCP.Upgrade:
                    OnUpgradeReceived?.Invoke(data);
                    break;

                case enumNorriraStreamingTCP.OneToOneCall:
                    OneToOneCallClass receivedData = Serialization.DeserializeObject<OneToOneCallClass>(data);
                    // A Closing update keeps the local microphone state, because the incoming one
                    // would overwrite it.
                    if (receivedData.state == ConnectionState.Closing)
                    {
                        receivedData.SourceMicActive = oneToOneCall.SourceMicActive;
                    }
                    oneToOneCall = receivedData;
                    OnOneToOneReceived?.Invoke(receivedData);
                    break;
                case enumNorriraStreamingTCP.NorriraStreaming_InvalidateToken:
                    //No longer in use. Take care when removing though
                    break;
                case enumNorriraStreamingTCP.NorriraStreaming_Auth:
                    //No longer in use. Take care when removing though
                    break;
                case enumNorriraStreamingTCP.NorriraStreaming_UdpPort:
                    //No longer in use. Take care when removing though
                    break;
                case enumNorriraStreamingTCP.NorriraStreaming_SequenceNumbers:
                    //No longer in use. Take care when removing though
                    break;
                case enumNorriraStreamingTCP.NorriraStreaming_VideoInit:
                    //No longer in use. Take care when removing though
                    break;
                case enumNorriraStreamingTCP.NorriraStreaming_VideoChange:
                    //No longer in use. Take care when removing though
                    break;
                case enumNorriraStreamingTCP.RequestVideoChannel:
                    //No longer in use. Take care when removing though
                    break;
                case enumNorriraStreamingTCP.NorriraStreaming_VideoClose:
                    //No longer in use. Take care when removing though
                    break;
                case enumNorriraStreamingTCP.NorriraStreaming_Sync:
                    //No longer in use. Take care when removing though
                    break;
                case enumNorriraStreamingTCP.RequestAudioChannel:
                    //No longer in use. Take care when removing though
                    break;
                case enumNorriraStreamingTCP.NorriraStreaming_SyncResponse:
                    //No longer in use. Take care when removing though
                    break;
                case enumNorriraStreamingTCP.NorriraStreaming_Rejected:
                    //No longer in use. Take care when removing though
                    break;
                case enumNorriraStreamingTCP.RequestScreenSharing:
                    //No longer in use. Take care when removing though
                    break;
                case enumNorriraStreamingTCP.RequestKeyframe:
                    OnRequestKeyframe?.Invoke();
                    break;
            }
        }

        private void InitializeAllData(IdentifyClass identity)
        {
            try
            {
                var participantID = identity.participant.guid;

                // Audio channel setup
                this.AudioChannels.Clear();
                for (int i = 0; i < identity.ReceptionChannelNames.Count; i++)
                {
                    var channelName = identity.ReceptionChannelNames[i];

                    if (!string.IsNullOrEmpty(channelName))
                    {
                        // ChannelID is the list index, so a channel with an empty name leaves a
                        // gap in the IDs instead of shifting the ones after it.
                        this.AudioChannels.Add(new AudioChannel { ChannelID = (byte)i, Name = channelName });
                    }
                }

                // Meeting setup
                this.MeetingInfo = new Meeting
                {
                    HostRoomGuid = identity.HostRoomGuid,
                    ParticipantID = participantID,
                    RemoteAuthenticationID = this.AccountData.RemoteAuthenticationID,
                    Approved = identity.Approved,
                    MeetingID = identity.ID,
                    HostName = identity.MeetingOwnerDetails.SystemName,
                    MeetingSubject = identity.initialMeetingConditions?.meeting?.MeetingData?.Subject
                };
                this.OnMeetingInfoChange?.Invoke(this.MeetingInfo);
                this.OnAudioChannelsChange?.Invoke(this.AudioChannels);

                // Meeting conditions
                if (identity.initialMeetingConditions != null)
                {
                    if (identity.homeUserSettings != null)
                    {
                        this.streamQualityManager.SetMaxQuality(identity.homeStreamInfo);
                    }

                    // Participants setup
                    this.Participants.Clear();
                    if (identity?.initialMeetingConditions?.meeting?.Participants?.ParticipantContainer != null)
                    {
                        // Configure participant list
                        foreach (GalmeTo.ParticipantContainer participantContainer in identity.initialMeetingConditions.meeting.Participants.ParticipantContainer)
                        {
                            // Microphone check
                            RequestStatus microphoneStatus = RequestStatus.None;
                            int microphoneSort = 0;
                            if (participantContainer.Seat.SeatData.MicrophoneActive)
                            {
                                microphoneStatus = RequestStatus.Active;
                                // The position in activeSeats is the sort order. It is -1 if the
                                // seat is not found there.
                                microphoneSort = identity.initialMeetingConditions.activeSeats.FindIndex((s) => s.Seat.Participant.Id == participantContainer.Id);
                                // This counter only ever grows, so each newly confirmed speaker
                                // gets a later order than all earlier ones.
                                this.microphoneStatusListOrder++;
                            }
                            else if (identity.initialMeetingConditions.requestList.Contains(participantContainer.guid))
                            {
                                microphoneStatus = RequestStatus.Requested;
                                microphoneSort = identity.initialMeetingConditions.requestList.IndexOf(participantContainer.guid);
                            }

                            // Raise hand check
                            bool raiseHandStatus = false;
                            int raiseHandSort = 0;
                            if (identity.initialMeetingConditions.raisehandslist != null)
                            {
                                // FindIndex gives -1 when the hand is not raised, and the status
                                // is derived from that value.
                                raiseHandSort = identity.initialMeetingConditions.raisehandslist.FindIndex((r) => r == participantContainer.guid);
                                raiseHandStatus = raiseHandSort != -1;
                            }

                            this.Participants.Add(new Participant
                            {
                                ID = participantContainer.guid,
                                FirstName = participantContainer.ParticipantData.FirstName,
                                MiddleName = participantContainer.ParticipantData.MiddleName,
                                LastName = participantContainer.ParticipantData.LastName,
                                IsOnline = participantContainer.ParticipantData.Present,
                                MicrophoneStatus = microphoneStatus,
                                MicrophoneStatusListOrder = microphoneSort,
                                RaiseHandStatus = raiseHandStatus,
                                RaiseHandListSort = raiseHandSort,
                                ScreenShareStatus = RequestStatus.None,
                                InWaitingList = participantContainer.ParticipantData.InWaitingQueue,
                                IsRemoteDelegate = participantContainer.Seat.SeatData.ConferenceType == GalmeTo.EnumConferenceType.RemoteSeat,
                                VideoChannel = participantContainer.Seat.SeatData.RemoteChannelNumber
                            });
                        }
                    }

                    Participant devicePojo = new Participant
                    {
                        ID = identity.participant.guid,
                        FirstName = identity.participant.ParticipantData.FirstName,
                        MiddleName = identity.participant.ParticipantData.MiddleName,
                        LastName = identity.participant.ParticipantData.LastName,
                        IsOnline = identity.participant.ParticipantData.Present,
                        MicrophoneStatus = RequestStatus.None,
                        MicrophoneStatusListOrder = 0,
                        RaiseHandStatus = false,
                        RaiseHandListSort = 0,
                        ScreenShareStatus = RequestStatus.None,
                        IsTechnician = identity.IsRemoteTechnician,
                        IsRemoteDelegate = identity.participant.Seat.SeatData.ConferenceType == GalmeTo.EnumConferenceType.RemoteSeat,
                        InWaitingList = identity.participant.ParticipantData.InWaitingQueue,
                        VideoChannel = identity.participant.Seat.SeatData.RemoteChannelNumber
                    };

                    // Check if we are in the hosts participant list, because it is not gauranteed
                    if (this.Participants.Count == 0)
                    {
                        this.Participants.Add(devicePojo);
                    }

                    // If we're the remote technician, we won't get update calls for our participant
                    // so set our participant to the participant we always had
                    if (identity.IsRemoteTechnician)
                    {
                        this.CurrentParticipant = devicePojo;
                    }
                    else
                    {
                        // This is null if the list is not empty but does not contain this
                        // participant. In that case OnParticipantChange is not fired.
                        this.CurrentParticipant = this.Participants.FirstOrDefault((p) => p.ID == participantID);
                    }

                    if (this.CurrentParticipant != null)
                    {
                        this.OnParticipantChange?.Invoke(this.CurrentParticipant);
                    }
                    // Current activities
                    this.lastVotingActivity = identity.initialMeetingConditions.votingActivity;
                    this.lastSessionActivity = identity.initialMeetingConditions.SessionActivity;
                }
            }
            catch (Exception exception)
            {
                log.Error("Unhandled exception when updating the identity.", exception);
            }
        }

        private void ProcessScreenShareActivity(GalmeTo.ParticipantContainer participantData, enumNorriraStreamingTCP type)
        {
            var participant = this.Participants.Find((p) => p.ID == participantData.guid);
            if (participant != null)
            {
                if (type == enumNorriraStreamingTCP.StartScreenSharing)
                {
                    participant.ScreenShareStatus = RequestStatus.Requested;
                }
                else if (type == enumNorriraStreamingTCP.ScreenSharingIsLive)
                {
                    participant.ScreenShareStatus = RequestStatus.Active;
                }
                else if (type == enumNorriraStreamingTCP.StopScreenSharing)
                {
                    // A rejection while the seat is still sharing drops the participant back to
                    // Requested rather than None.
                    if (participantData.Seat.SeatData.IsSharingScreen)
                    {
                        participant.ScreenShareStatus = RequestStatus.Requested;
                    }
                    else
                    {
                        participant.ScreenShareStatus = RequestStatus.None;
                    }
                }

                this.OnParticipantChange?.Invoke(participant);
            }
        }

        private void ProcessDeviceStatusActivity(ConnectClientDeviceStatus device)
        {
            if (device != null)
            {
                // The volume is clamped to 0..100. For example, 130 becomes 100 and -5 becomes 0.
                var correctVolume = Math.Min(Math.Max(0, device.InputVolume), 100);
                this.OnMicrophoneVolumeChange?.Invoke(correctVolume);
            }
        }

        /// <summary>
        /// Called every time a message is received from norrira-connectserver. Each topic corresponds to a different xml file with information 
        /// </summary>
        private void StreamChannel_OnMessageReceived(GalmeTo.EnumTopic type, string xml)
        {
            switch (type)
            {
                case GalmeTo.EnumTopic.Session:
                    GalmeTo.SessionActivity sessionActivity = Serialization.DeserializeObject<GalmeTo.SessionActivity>(xml);
                    this.OnSessionActivity(sessionActivity);
                    break;

                case GalmeTo.EnumTopic.Discussion:
                    GalmeTo.DiscussionActivity disscussionActivity = Serialization.DeserializeObject<GalmeTo.DiscussionActivity>(xml);
                    this.OnDiscussionActivity(disscussionActivity);
                    break;

                case GalmeTo.EnumTopic.Participant:
                    GalmeTo.ParticipantActivity participantActivity = Serialization.DeserializeObject<GalmeTo.ParticipantActivity>(xml);
                    this.OnParticipantActivity(participantActivity);
                    break;

                case GalmeTo.EnumTopic.Seat:
                    GalmeTo.SeatActivity seatActivity = Serialization.DeserializeObject<GalmeTo.SeatActivity>(xml);
                    this.OnSeatActivity(seatActivity);
                    break;

                case GalmeTo.EnumTopic.Voting:
                    GalmeTo.VotingActivity votingActivity = Serialization.DeserializeObject<GalmeTo.VotingActivity>(xml);
                    this.OnVotingActivity(votingActivity);
                    break;
                case GalmeTo.EnumTopic.CreateMeeting: //No longer supported;
                    break;
                case GalmeTo.EnumTopic.Message: //Done on the Connect/Control
                    break;
                case GalmeTo.EnumTopic.Screen: //Done on the Connect/Control
                    break;
                case GalmeTo.EnumTopic.LogAudio: //Done on the Connect/Control
                    break;
            }
        }

        /// <summary>
        /// Audio packets for playing on the speaker 
        /// </summary>
        private void StreamChannel_OnAudioPacketReceived(PacketAndStamp packet)
        {
            this.OnAudioSample?.Invoke(packet);
        }

        /// <summary>
        /// Video packets for showing streamed cameras or streamed slides.
        /// </summary>
        private void StreamChannel_OnVideoPacketReceived(PacketAndStamp packet)
        {
            // WebRTC clients and servers older than C_VersionSupportHQandLQvideo receive every
            // frame unfiltered, and for them quality is never adapted.
            if (streamChannel.controlState.myIdentity.DeviceApp != ClientDeviceApp.WebRTC && streamChannel.controlState.myIdentity.VersionEasyConfConnect >= GlobalData.C_VersionSupportHQandLQvideo)
            {
                // && binds tighter than ||, so this condition has four independent parts. Because
                // of that, the two LQ topics are passed through whatever videoQuality is set to.
                if (videoQuality == VideoQuality.High && packet.topic == enumNorriraStreamingUDP.VideoRawH264 || packet.topic == enumNorriraStreamingUDP.VideoRawH264LQ || videoQuality != VideoQuality.High && packet.topic == enumNorriraStreamingUDP.VideoScreenshareChannel || packet.topic == enumNorriraStreamingUDP.VideoScreenshareChannelLQ)
                {
                    OnVideoFrame?.Invoke(packet);
                    // Only ID 1 feeds the lag measurement. PermanentLowQuality stops all automatic
                    // quality changes until it is cleared when the participant joins again.
                    if (packet.ID == 1 && !PermanentLowQuality)
                    {
                        AddpacketToMainScreenStamps(packet);
                        ProcessMainScreenTimeStamps();
                    }
                }
            }
            else
            {
                OnVideoFrame?.Invoke(packet);
            }
        }

        public void EnablePermanentLowQuality()
        {
            this.PermanentLowQuality = true;
            this.RequestVideoQuality(VideoQuality.Low);
        }

        /// <summary>
        /// Used when a 'Session Activity' is received from the norrira-connectserver. In Session Activity is relevant when loading Presentations.
        /// </summary>
        /// <param name="sessionActivity"></param>
        private void OnSessionActivity(GalmeTo.SessionActivity sessionActivity)
        {
            this.lastSessionActivity = sessionActivity;

            // Outside the meeting the activity is only stored, and it is replayed when InMeeting
            // is reached.
            if (this.viewState != ViewState.InMeeting)
            {
                return;
            }
            AgendaItem item = new AgendaItem();
            switch (sessionActivity.Type)
            {
                case GalmeTo.EnumActivityType.SessionStarted:
                    item.Title = sessionActivity.Session.SessionData.Subject;
                    item.Description = sessionActivity.Session.SessionData.Description;
                    this.OnAgendaInfoChange?.Invoke(item);
                    break;

                // An empty AgendaItem clears the shown agenda.
                case GalmeTo.EnumActivityType.SessionStopped:
                    this.OnAgendaInfoChange?.Invoke(item);
                    break;
            }
        }

        /// <summary>
        /// Used when a 'Discussion Activity' is received from the norrira-connectserver. Discussion Activity updates the raise hand list.
        /// </summary>
        /// <param name="discussionActivity"></param>
        private void OnDiscussionActivity(GalmeTo.DiscussionActivity discussionActivity)
        {
            if (discussionActivity.Type == GalmeTo.EnumActivityType.RequestListUpdated)
            {
                var requestList = discussionActivity.Discussion.RequestList.Participants.ParticipantContainer.Select(p => p.guid).ToList();
                foreach (Participant participant in this.Participants)
                {
                    // Participants who are already Requested only have their order updated, or are
                    // cleared when they leave the list. Active participants who are not in the
                    // list are left unchanged.
                    if (participant.MicrophoneStatus != RequestStatus.Requested)
                    {
                        if (requestList.Contains(participant.ID))
                        {
                            participant.MicrophoneStatus = RequestStatus.Requested;
                            participant.MicrophoneStatusListOrder = requestList.IndexOf(participant.ID);

                            if (this.viewState == ViewState.InMeeting)
                            {
                                this.OnParticipantChange?.Invoke(participant);
                            }
                        }
                    }
                    else
                    {
                        if (!requestList.Contains(participant.ID))
                        {
                            participant.MicrophoneStatus = RequestStatus.None;

                            if (this.viewState == ViewState.InMeeting)
                            {
                                this.OnParticipantChange?.Invoke(participant);
                            }
                        }
                        else
                        {
                            var requestListOrder = requestList.IndexOf(participant.ID);
                            if (participant.MicrophoneStatusListOrder != requestListOrder)
                            {
                                participant.MicrophoneStatusListOrder = requestList.IndexOf(participant.ID);

                                if (this.viewState == ViewState.InMeeting)
                                {
                                    this.OnParticipantChange?.Invoke(participant);
                                }
                            }
                        }
                    }
                }
            }
            if (discussionActivity.Type == GalmeTo.EnumActivityType.RaiseHandsListUpdated)
            {
                var requestList = discussionActivity.Discussion.RaiseHandsList.Participants.ParticipantContainer.Select(p => p.guid).ToList();
                foreach (Participant participant in this.Participants)
                {
                    if (!participant.RaiseHandStatus)
                    {
                        if (requestList.Contains(participant.ID))
                        {
                            participant.RaiseHandStatus = true;
                            participant.RaiseHandListSort = requestList.IndexOf(participant.ID);

                            if (this.viewState == ViewState.InMeeting)
                            {
                                this.OnParticipantChange?.Invoke(participant);
                            }
                        }
                    }
                    else
                    {
                        if (!requestList.Contains(participant.ID))
                        {
                            participant.RaiseHandStatus = false;

                            if (this.viewState == ViewState.InMeeting)
                            {
                                this.OnParticipantChange?.Invoke(participant);
                            }
                        }
                        else
                        {
                            var requestListOrder = requestList.IndexOf(participant.ID);
                            if (participant.RaiseHandListSort != requestListOrder)
                            {
                                participant.RaiseHandListSort = requestList.IndexOf(participant.ID);

                                if (this.viewState == ViewState.InMeeting)
                                {
                                    this.OnParticipantChange?.Invoke(participant);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used when a 'Participant Activity' is received from the norrira-connectserver. Participant Activity updates the participant list.
        /// </summary>
        /// <param name="participantActivity"></param>
        private void OnParticipantActivity(GalmeTo.ParticipantActivity participantActivity)
        {
            Participant participant = this.Participants.Find((p) => p.ID == participantActivity.Participant.guid);
            if (participant == null)
            {
                // This exception is not caught inside this class, so an activity for an unknown
                // participant reaches the caller of the message event.
                throw new NullReferenceException($"Participant activity could not be linked with internal participant list, ID: {participantActivity.Participant.guid}");
            }

            participant.FirstName = participantActivity.Participant.ParticipantData.FirstName;
            participant.MiddleName = participantActivity.Participant.ParticipantData.MiddleName;
            participant.LastName = participantActivity.Participant.ParticipantData.LastName;
            participant.IsOnline = participantActivity.Participant.ParticipantData.Present;
            participant.InWaitingList = participantActivity.Participant.ParticipantData.InWaitingQueue;
            participant.IsRemoteDelegate = participantActivity.Participant.Seat.SeatData.ConferenceType == GalmeTo.EnumConferenceType.RemoteSeat;
            participant.VideoChannel = participantActivity.Participant.Seat.SeatData.RemoteChannelNumber;
            // The local identity's IsRemoteManage flag gives every participant IsManage.
            participant.IsManage = (participantActivity.Participant.ParticipantData.ManageRights | this.streamChannel.controlState.myIdentity.IsRemoteManage);
            if (participantActivity.Participant.Seat.SeatData.MicrophoneActive && participant.MicrophoneStatus != RequestStatus.Active)
            {
                participant.MicrophoneStatus = RequestStatus.Active;
                participant.MicrophoneStatusListOrder = ++this.microphoneStatusListOrder;
            }

            if (participant == CurrentParticipant)
            {
                this.lastParticipantActivity = participantActivity;

                // The meeting counts as joined only when the own participant is present and seated
                // on this device's SystemID. Otherwise the view becomes LandingPage.
                bool deviceInSystem = participantActivity.Participant.Seat.SystemGuid == SystemID;
                if (participant.IsOnline && deviceInSystem)
                {
                    this.viewState = ViewState.InMeeting;
                }
                else
                {
                    this.viewState = ViewState.LandingPage;
                }
            }

            // Updates to the own participant are always sent out. Other participants are sent only
            // while in the meeting.
            if (this.viewState == ViewState.InMeeting || participant == CurrentParticipant)
            {
                this.OnParticipantChange?.Invoke(participant);
            }
        }

        /// <summary>
        /// Used when a 'Seat Activity' is received from the norrira-connectserver. Seat Activity updates the participant microphone status in the participant list.
        /// </summary>
        /// <param name="seatActivity"></param>
        private void OnSeatActivity(GalmeTo.SeatActivity seatActivity)
        {
            Participant participant = this.Participants.Find((p) => p.ID == seatActivity.Seat.Participant.guid);
            if (participant == null)
            {
                return;
            }

            participant.FirstName = seatActivity.Seat.Participant.ParticipantData.FirstName;
            participant.MiddleName = seatActivity.Seat.Participant.ParticipantData.MiddleName;
            participant.LastName = seatActivity.Seat.Participant.ParticipantData.LastName;
            participant.IsOnline = seatActivity.Seat.Participant.ParticipantData.Present;
            if (seatActivity.Seat.SeatData.MicrophoneActive && participant.MicrophoneStatus != RequestStatus.Active)
            {
                participant.MicrophoneStatus = RequestStatus.Active;
                participant.MicrophoneStatusListOrder = ++this.microphoneStatusListOrder;
            }
            else if (!seatActivity.Seat.SeatData.MicrophoneActive && participant.MicrophoneStatus != RequestStatus.Requested)
            {
                participant.MicrophoneStatus = RequestStatus.None;
            }

            if (this.viewState == ViewState.InMeeting)
            {
                this.OnParticipantChange?.Invoke(participant);
            }
        }

        /// <summary>
        /// Used when a 'Voting Activity' is received from the norrira-connectserver. Voting Activity updates the current voting info like result and answers
        /// </summary>
        /// <param name="votingActivity"></param>
        private void OnVotingActivity(GalmeTo.VotingActivity votingActivity)
        {
            this.lastVotingActivity = votingActivity;

            if (this.viewState != ViewState.InMeeting)
            {
                return;
            }

            // Voting rights come from the last activity of the own participant. Without one, the
            // client has no right to vote.
            bool hasVotingRight = this.lastParticipantActivity?.Participant?.ParticipantData != null && this.lastParticipantActivity.Participant.ParticipantData.VotingAuthorisation;

            List<VotingInfo.Answer> answers = new List<VotingInfo.Answer>();
            foreach (GalmeTo.VotingAnswerContainerObject answer in votingActivity.Voting.Answers.AnswerContainer)
            {
                var answerResult = votingActivity.Voting.VotingResults.VotingTotalResults.VotingAnswerResults.VotingAnswerResultContainer.Find((a) => a.AnswerId == answer.Id);
                answers.Add(new VotingInfo.Answer
                {
                    ID = answer.Id,
                    Text = answer.AnswerText,
                    AmountVoted = answerResult != null ? answerResult.NumberOfCasts : 0,
                    ColorHex = GetVoteAnswerColor(answer.Id, votingActivity.Voting.VotingData.UsesCustomAnswer)
                });
            }

            // 254 stands for no vote cast by this participant. If CurrentParticipant is null this
            // line throws.
            var individualVote = votingActivity.Voting.VotingResults.IndividualResults.IndividualResults.Find((r) => r.Participant.guid == this.CurrentParticipant.ID);

            VotingInfo info = new VotingInfo
            {
                ID = votingActivity.Voting.guid,
                Name = votingActivity.Voting.VotingData.Name,
                Subject = votingActivity.Voting.VotingData.Subject,
                TotalVoted = votingActivity.Voting.VotingResults.VotingTotalResults.TotalCastedVotes,
                TotalNotVoted = votingActivity.Voting.VotingResults.VotingTotalResults.NumberOfAuthorizedPresentParticipantsWithoutVote,
                UsesCustomAnswers = votingActivity.Voting.VotingData.UsesCustomAnswer,
                Answers = answers,
                HasVotingRight = hasVotingRight,
                HasEnded = votingActivity.Type == GalmeTo.EnumActivityType.VotingStopped,
                MyVotedAnswerID = individualVote != null ? individualVote.AnswerId : 0xFE, // 254
                Quorum = votingActivity.Voting.VotingResults.VotingTotalResults.QuorumText,
                Majority = votingActivity.Voting.VotingResults.VotingTotalResults.MajorityText
            };
            this.OnVotingInfoChange?.Invoke(info);
        }

        /// <summary>
        /// JOIN MEETING
        /// </summary>
        public void JoinMeeting()
        {
            log.Info("Joining meeting...");
            if (streamChannel == null)
            {
                throw new NullReferenceException("streamChannel is null, call the connect method first");
            }
            streamChannel.JoinMeeting();
        }

        /// <summary>
        /// Leave the session and go back to the selection screen.
        /// </summary>
        public void LeaveMeeting()
        {
            log.Info("Leaving meeting...");
            this.viewState = ViewState.LandingPage;
            streamChannel?.LeaveMeeting();
        }

        public void SendAudioPacket(UInt32 timestamp, byte[] sample, bool screenshare = false)
        {
            if (streamChannel == null)
            {
                return;
            }
            // Microphone audio is sent only with a confirmed microphone or an active one-to-one
            // microphone. Screen-share audio needs a confirmed screen share.
            if (this.CurrentParticipant?.MicrophoneStatus != RequestStatus.Active && screenshare == false && oneToOneCall.SourceMicActive == false)
            {
                return;
            }
            if (screenshare == true && CurrentParticipant.ScreenShareStatus != RequestStatus.Active)
            {
                return;
            }
            var ID = screenshare == true ? streamChannel.ScreenShareAudioChannelID : streamChannel.CurrentOutputChannelID;

            streamChannel.AddAudioPacket(new PacketAndStamp(sample, timestamp, ID));
        }

        public void SendVideoPacket(UInt32 timestamp, byte[] frame, bool screenshare = false)
        {
            if (streamChannel == null)
            {
                return;
            }
            if (screenshare && CurrentParticipant.ScreenShareStatus != RequestStatus.Active)
            {
                return;
            }
            // The first screen-share frame switches the screen-share state on automatically.
            if (screenshare == true && this.ScreenShareState == false)
            {
                this.SetScreenShareState(true);
            }
            // Screen-share video is always sent on ID 63. Camera video uses the current output
            // channel.
            var ID = screenshare == true ? (byte)63 : streamChannel.CurrentOutputChannelID;
            streamChannel?.AddVideoPacket(new PacketAndStamp(frame, timestamp, ID));
        }

        /// <summary>
        /// Cast a vote for a given answer ID.
        /// NOTE: if the input comes directly from the TouchOver, we expect the values: {1,2,3,4,5,0}. Where the ID for NORRIRA sent server side is updated accordingly.
        /// </summary>
        /// <param name="answerID"></param>
        public void CastVote(int answerID)
        {
            if (streamChannel == null)
            {
                throw new NullReferenceException("streamChannel is null, call the connect method first");
            }
            if (!this.VotingInfo.HasVotingRight)
            {
                log.Warn($"{this.CurrentParticipant.Name} tried to cast a vote without rights, no! >:(");
                return;
            }
            // The UI sends 1-based answer IDs and the server expects 0-based ones, so 1 becomes 0.
            // From the {1,2,3,4,5,0} input, 0 becomes -1.
            int correctedAnswerID = answerID - 1;
            log.Info($"Casting vote with id: {answerID} (index: {correctedAnswerID})");
            streamChannel.SendVote(correctedAnswerID);
        }

        /// <summary>
        /// Request access to use the microphone.
        /// </summary>
        public void RequestMicrophone()
        {
            if (streamChannel == null)
            {
                throw new NullReferenceException("streamChannel is null, call the connect method first");
            }

            switch (viewState)
            {
                case ViewState.WaitingRoomPage:
                    // Hard-coded for one-to-one calls, this is NOT supported, and with the new client is there no UI to change this.
                    oneToOneCall.SourceMicActive = true;
                    // In WaitingRoomPage the microphone is confirmed locally without asking the server. Only
                    // the one-to-one call state is sent.
                    CurrentParticipant.MicrophoneStatus = RequestStatus.Active;
                    this.OnParticipantChange?.Invoke(CurrentParticipant);
                    this.SendOneOnOneUpdate();
                    break;

                case ViewState.InMeeting:
                    // A request is sent only from None. Because ToggleMic flips the state, calling
                    // it again while Requested would cancel the request.
                    if (CurrentParticipant?.MicrophoneStatus == RequestStatus.None)
                    {
                        log.Info("Requesting microphone...");
                        streamChannel.ToggleMic();
                    }
                    break;

                default:
                    throw new InvalidOperationException($"Cannot request microhpone while in {viewState}");
            }
        }

        /// <summary>
        /// Stop microphone request
        /// </summary>
        public void UnrequestMicrophone()
        {
            if (streamChannel == null)
            {
                throw new NullReferenceException("streamChannel is null, call the connect method first");
            }
            switch (viewState)
            {
                case ViewState.WaitingRoomPage:
                    // Hard-coded for one-to-one calls, this is NOT supported, and with the new client is there no UI to change this.
                    oneToOneCall.SourceMicActive = false;
                    CurrentParticipant.MicrophoneStatus = RequestStatus.None;
                    this.OnParticipantChange?.Invoke(CurrentParticipant);
                    this.SendOneOnOneUpdate();
                    break;
                case ViewState.InMeeting:
                case ViewState.Selection:
                    // Any state other than None is toggled back, whether it is Requested or
                    // Active.
                    if (CurrentParticipant?.MicrophoneStatus != RequestStatus.None)
                    {
                        log.Info("Unrequesting microphone...");
                        streamChannel.ToggleMic();
                    }

                    break;

                default:
                    throw new InvalidOperationException($"Cannot unrequest microhpone while in {viewState}");
            }
        }

        /// <summary>
        /// Raise your hand 
        /// </summary>
        public void RaiseHand()
        {
            if (streamChannel == null)
            {
                throw new NullReferenceException("streamChannel is null, call the connect method first");
            }
            if (viewState != ViewState.InMeeting)
            {
                throw new InvalidOperationException("Cannot raise hand when not in the meeting");
            }
            if (CurrentParticipant?.RaiseHandStatus == false)
            {
                log.Info("Raising hand...");
                streamChannel.ToggleRaiseHand();
            }
        }

        /// <summary>
        /// Lower your hand
        /// </summary>
        public void LowerHand()
        {
            if (streamChannel == null)
            {
                throw new NullReferenceException("streamChannel is null, call the connect method first");
            }
            if (viewState != ViewState.InMeeting)
            {
                throw new InvalidOperationException("Cannot lower hand when not in the meeting");
            }
            if (CurrentParticipant?.RaiseHandStatus == true)
            {
                log.Info("Lowering hand...");
                streamChannel.ToggleRaiseHand();
            }
        }

        /// <summary>
        /// Let a delegate into the meeting from the waiting queue
        /// </summary>
        public void ApproveDelegate(Guid ID)
        {
            log.Info("Approving delegate...");
            streamChannel.ApproveDelegate(ID);
        }

        /// <summary>
        /// Sends a delegate back to waiting queue, they have to request entry again.
        /// </summary>
        public void SendDelegateToWaitingRoom(Guid ID)
        {
            log.Info("Sending delegate to waiting toom...");
            streamChannel.SendDelegateToWaitingRoom(ID);
        }

        /// <summary>
        /// Send an OneToOneCall to the norrira-connectserver
        /// </summary>
        public void SendOneOnOneUpdate()
        {
            streamChannel.UpdateOneToOneCall(this.oneToOneCall);
        }

        /// <summary>
        /// Request to start a screen share, server must approve
        /// </summary>
        public void RequestScreenShare()
        {
            if (streamChannel == null)
            {
                throw new InvalidOperationException("Cannot request screenshare without a connection");
            }
            if (viewState != ViewState.InMeeting)
            {
                throw new InvalidOperationException("Cannot request screenshare when not in the meeting");
            }
            if (CurrentParticipant?.ScreenShareStatus == RequestStatus.None)
            {
                log.Info("Requesting screenshare...");
                streamChannel.ToggleScreenShare();
            }
        }

        /// <summary>
        /// Stop a screen share request
        /// </summary>
        public void UnrequestScreenShare()
        {
            if (streamChannel == null)
            {
                throw new NullReferenceException("streamChannel is null, call the connect method first");
            }
            if (viewState != ViewState.InMeeting)
            {
                throw new InvalidOperationException("Cannot unrequest screenshare when not in the meeting");
            }
            if (CurrentParticipant?.ScreenShareStatus != RequestStatus.None)
            {
                log.Info("Unrequesting screenshare...");
                streamChannel.ToggleScreenShare();
            }
        }

        /// <summary>
        /// Sets if the information sent consitutes a screenshare or not.
        /// </summary>
        public void SetScreenShareState(bool status)
        {
            if (streamChannel == null)
            {
                throw new InvalidOperationException("Cannot change screensharing state without a connection");
            }
            // Turning screen sharing off is allowed outside the meeting, so it can be cleaned up
            // after leaving.
            if (viewState != ViewState.InMeeting && status == true)
            {
                throw new InvalidOperationException("Cannot change screensharing state when not in the meeting");
            }
            if (this.ScreenShareState == status)
            {
                return;
            }
            this.ScreenShareState = status;
            log.Info($"Setting screenshare state to {status}...");
            streamChannel.SetScreenShareState(status);
            this.OnScreenShareStateChanged?.Invoke(status);
        }

        /// <summary>
        /// Used to indicate the client that Audio is to be read from a different port
        /// </summary>
        /// <param name="status"></param>
        [Obsolete("Better use 'SetScreenShareState'")]
        public void SetScreenShareAudioEnabled(bool status)
        {
            if (status)
            {
                streamChannel.ScreenShareAudioChannelID = 244;
            }
            else
            {
                streamChannel.ScreenShareAudioChannelID = 0;
            }
        }

        public void UpdateMicVolume(int volume)
        {
            if (streamChannel != null)
            {
                ConnectClientDeviceStatus deviceStatus = new ConnectClientDeviceStatus
                {
                    InputVolume = volume,
                    DeviceGuid = SystemID
                };
                streamChannel.SendDeviceStatus(deviceStatus);
            }
        }

        /// <summary>
        /// Set the current channel to be sent and recieved. Corresponds to which language are sent and recieved
        /// </summary>
        /// <param name="channelID"></param>
        public void ChangeAudioChannel(int channelID)
        {
            if (streamChannel == null)
            {
                throw new NullReferenceException("streamChannel is null, call the connect method first");
            }
            streamChannel.ChangeAudioChannel((byte)channelID);
        }

        /// <summary>
        /// Used by deprecated Browser library, used to update the UIDetails the host sees of the norrira-connectserver clients.
        /// </summary>
        /// <param name="details"></param>
        public void UpdateUIDetails(SystemUIdetails details)
        {
            byte[] data = Serialization.SerializeObject<SystemUIdetails>(details);
            streamChannel.AddCommandForControl(data, enumNorriraStreamingTCP.TellUIdetails);
        }

        /// <summary>
        /// Used to switch which camera to be displayed from the list of available cameras use by the conference.
        /// </summary>
        /// <param name="localVideoChannel"></param>
        public void RequestVideoChannel(int localVideoChannel, byte StreamNumber)
        {
            // localVideoChannel is 1-based. Values 1 to 6 map to slots 0 to 5, and any other value
            // throws.
            videoChannels[localVideoChannel - 1] = StreamNumber;
            streamChannel.RequestVideoChannels(videoChannels);
        }

        public void RequestVideoQuality(VideoQuality level)
        {
            // On older servers the request is ignored completely and videoQuality stays the same,
            // so the adaptive logic keeps its current branch.
            if (streamChannel.controlState.myIdentity.VersionEasyConfConnect >= GlobalData.C_VersionSupportHQandLQvideo)
            {
                this.videoQuality = level;
                streamChannel.RequestVideoQuality((byte)videoQuality);
                ScreenQualityChanged?.Invoke(level);
            }
        }

        public void RequestKeyFrame(int streamChannelNumber)
        {
            RequestKeyframeClass req = new RequestKeyframeClass();
            // LowAndHigh asks for a keyframe on both the normal and the LQ stream.
            if (videoQuality == VideoQuality.High || videoQuality == VideoQuality.LowAndHigh)
            {
                req.streamnumbers = new List<byte> { (byte)streamChannelNumber };
            }

            if (videoQuality == VideoQuality.Low || videoQuality == VideoQuality.LowAndHigh)
            {
                req.streamnumbersLQ = new List<byte> { (byte)streamChannelNumber };
            }

            if (streamChannel.controlState.myIdentity.VersionEasyConfConnect >= GlobalData.C_VersionSupportHQandLQvideo)
            {
                streamChannel.RequestKeyFrame(req);
            }
        }

        /// <summary>
        /// Used to close and a stream to stop recieving video from that camera.
        /// </summary>
        /// <param name="localVideoChannel"></param>
        public void RemoveVideoChannel(byte localVideoChannel)
        {
            this.videoChannels[localVideoChannel - 1] = 0;
            streamChannel.RequestVideoChannels(videoChannels);
        }
        public void SendStatistics(string jsonStatistics)
        {
            streamChannel?.SendStatistics(jsonStatistics);
        }

        private static string GetVoteAnswerColor(int answerID, bool customAnswers)
        {
            if (customAnswers)
            {
                switch (answerID)
                {
                    case 1:
                        return "#ff6000";
                    case 2:
                        return "#ff8000";
                    case 3:
                        return "#ffa000";
                    case 4:
                        return "#ffc000";
                    case 5:
                        return "#ffe000";
                    default:
                        return "#800080";
                }
            }
            else
            {
                switch (answerID)
                {
                    case 1:
                        return "#009933";
                    case 2:
                        return "#ff0000";
                    case 3:
                        return "#FFBA00";
                    case 4:
                        return "#0000ff";
                    case 5:
                        return "#ff00ff";
                    default:
                        return "#800080"; //Abstain colour
                }
            }
        }

        public void Dispose()
        {
            if (streamChannel != null)
            {
                streamChannel.Stop();
            }
        }

        /// <summary>
        /// Not ideal to put it here, as it completely ignored the decoding step, but by far the best approach with no ideal architecture for incomming data in place
        /// </summary>
        private void ProcessMainScreenTimeStamps()
        {
            // At least four samples are needed before measuring. A window shorter than 500 ms of
            // arrival time is skipped, so the counters change at most about twice a second.
            if (mainScreenStamps.Count > 3)
            {
                PacketAndStamp oldestStamp = mainScreenStamps.First();
                PacketAndStamp mostRecentStamp = mainScreenStamps.Last();
                int recievalDiff = (int)(mostRecentStamp.ReceivedDateTime - oldestStamp.ReceivedDateTime).TotalMilliseconds;

                if (recievalDiff > 500)
                {
                    // Stamp units are scaled by 4 to compare with wall-clock milliseconds.
                    // Example: 100 stamp units give 400 ms, so 650 ms of arrival time over that
                    // span leaves a gap of 250.
                    int stampDiff = (int)(mostRecentStamp.stamp - oldestStamp.stamp) * 4;

                    // A positive gap means frames arrived more slowly than their stamps advanced,
                    // which is taken as lag. A gap of zero or less counts as keeping up.
                    int gap = recievalDiff - stampDiff;

                    // A gap counts as new only when it is over 120 and larger than the previous
                    // one. A lag that stays the same size does not add to the alarm count again
                    // and again.
                    bool newGap = gap > 120 && gap > LastHighestStampsDiff;
                    // A gap over 1200 counts as big and is tracked by its own counter. Any window
                    // that is not big resets that counter to zero, so only consecutive big gaps
                    // reach the limit of 5.
                    bool bigGap = gap > 1200;
                    if (newGap)
                    {
                        ReceivedStreamAlarmCount += 1;

                        if (ReceivedStreamAlarmCount > 1)
                        {
                            ReceivedStreamOKCount /= 2; //Half OK Counter, if there are several bad packets in a row
                        }
                    }
                    else
                    {
                        // Each window without a new gap removes two alarms, while each new gap
                        // adds only one. The floor below then stops the count from going negative.
                        ReceivedStreamAlarmCount -= 2; //Systems recover faster than they deteriorate
                    }
                    if (ReceivedStreamAlarmCount < 0)
                    {
                        ReceivedStreamAlarmCount = 0;
                    }
                    if (bigGap)
                    {
                        ReceivedStreamAlarmCountMax += 1;
                    }
                    else
                    {
                        ReceivedStreamAlarmCountMax = 0;
                    }
                    LastHighestStampsDiff = gap;
                    if (videoQuality == VideoQuality.High) // We recieve the high quality streams
                    {
                        // Quality is lowered only when this window is bad and one of the counters
                        // has passed 5. A single isolated gap never causes a drop on its own.
                        if ((bigGap || newGap) && (ReceivedStreamAlarmCount > 5 || ReceivedStreamAlarmCountMax > 5))
                        {
                            log.Debug("Requesting low quality...");
                            ClearQualityCounters();
                            this.RequestVideoQuality(VideoQuality.Low);
                        }
                    }
                    else if (videoQuality == VideoQuality.Low) // We recieve the low quality streams
                    {
                        ReceivedStreamOKCount += 1;
                        // AmountOfPacketsBeforeRenegotiate begins at 400, becomes 150 on approval,
                        // and only then changes through the rules below. Every window that passes
                        // the 500 ms check adds one to the OK count.
                        if (ReceivedStreamOKCount > AmountOfPacketsBeforeRenegotiate)
                        {
                            log.Debug("Requesting low and high quality...");
                            ClearQualityCounters();
                            this.RequestVideoQuality(VideoQuality.LowAndHigh);
                        }
                    }
                    else if (videoQuality == VideoQuality.LowAndHigh) // the true challenger
                    {
                        // The post-increment compares the old value, so it takes 21 windows in a
                        // row in LowAndHigh before high quality is chosen. The OK count is cleared
                        // on entry, but repeated alarms halve it along the way.
                        if (ReceivedStreamOKCount++ > 19)
                        {
                            log.Debug("Requesting high quality...");
                            // The wait is halved but kept at 300 or more. For example, 450 becomes
                            // 300 (not 225), and 900 becomes 450.
                            AmountOfPacketsBeforeRenegotiate /= 2; //Quality has increased, so we have to be faster to change down if needed.
                            if (AmountOfPacketsBeforeRenegotiate < C_ContinuedReattemptFramesCount)
                            {
                                AmountOfPacketsBeforeRenegotiate = C_ContinuedReattemptFramesCount;
                            }
                            ClearQualityCounters();
                            this.RequestVideoQuality(VideoQuality.High);
                            RestartEncoder?.Invoke();
                        }
                        else if (ReceivedStreamAlarmCountMax > 5 || LowAndHightTestTimeCount++ > 20) //Timout and error handling
                        {
                            log.Debug("Could not maintain high quality, falling back to low quality...");
                            ClearQualityCounters();
                            // The first failure after approval moves the wait from 150 to 300.
                            // Every later failure multiplies it by 1.5 using integer math, for
                            // example 300 becomes 450 and then 675.
                            if (AmountOfPacketsBeforeRenegotiate == C_InitialReattemptFramesCount)
                            {
                                AmountOfPacketsBeforeRenegotiate = C_ContinuedReattemptFramesCount;
                            }
                            else
                            {
                                AmountOfPacketsBeforeRenegotiate = AmountOfPacketsBeforeRenegotiate * 15 / 10; //Every time the stream fails and reteries, we wait a bit longer before retrying.
                            }
                            RequestVideoQuality(VideoQuality.Low);
                        }
                    }
                }
            }
        }

        private void ClearQualityCounters()
        {
            LowAndHightTestTimeCount = 0;
            LastHighestStampsDiff = 0;
            ReceivedStreamOKCount = 0;
            ReceivedStreamAlarmCountMax = 0;
            ReceivedStreamAlarmCount = 0;
            mainScreenStamps.Clear();
        }

        private void AddpacketToMainScreenStamps(PacketAndStamp packet)
        {
            DateTime now = GlobalData.GetDateTimeNow();
            // Samples older than 5 seconds are dropped. Any sample whose stamp is newer than the
            // incoming packet is also dropped, so the list stays in ascending stamp order. This
            // keeps First() as the oldest sample and Last() as the newest.
            mainScreenStamps.RemoveAll((s) => ((now - s.ReceivedDateTime).TotalMilliseconds > 5000 || packet.stamp < s.stamp)); //remove any old and the ocassional glitch where ID 1 comes from the participant list
            // Only packets from the stream currently selected in video slot 0 are timed. Packets
            // from other streams still prune the list but are not added to it.
            if (packet.ID == videoChannels[0])
            {
                // Only the stamp, ID and arrival time are used for measuring, so the frame bytes
                // are left out.
                PacketAndStamp stamp = new PacketAndStamp(default, packet.stamp, packet.ID); //Dont need to copy the content at the moment
                stamp.ReceivedDateTime = now;
                mainScreenStamps.Add(stamp);
            }
        }
    }
}
