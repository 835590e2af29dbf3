/*
 * Keeps one or two long-lived TCP connections to a conference server, each run by its own
 * reconnecting thread over a TCPconnecttionStateClass: a control connection and, for clients other
 * than DisplayClient, a separate video connection that stays parked until the control side has a
 * session and has enabled it. Each connection first runs a plain handshake (KeepAlive, Identify,
 * HomeClientConnectionResponse). Except for DisplayClient, it then switches to TLS. After that it
 * loops: it flushes queued commands and encrypted audio and video, then reads exactly one framed
 * message and dispatches it by topic. Most public methods only queue outgoing frames into
 * CommandsForCentral or the audio and video lists, which the connection threads drain. Incoming
 * data surfaces through events and through the identity and meeting state kept on controlState.
 * Start must run first; Stop sets the flags that every thread polls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Threading;

using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using EasyConfConnectLibV2.Net.Models;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Security;
using System.Security.Authentication;
using GlobalSharedDataLib.GalmeTo.Models;
using GlobalSharedDataLib.GalmeTo.Models.Enums;
using GlobalSharedDataLib.Net.Utilities;


namespace EasyConfConnectLibV2.Net
{
    /// <summary>
    /// One instance owns both connection states, the shared audio and video send lists, and the
    /// session id that ties the video connection to the control connection. Its threads and public
    /// callers share these fields; only the lock blocks shown guard them.
    /// </summary>
    public class ReceiveStreamClass
    {
        private TopSettings topSettings;
        /// <summary>
        /// Cleared on each video connect and on each disconnect of a video-carrying connection; set
        /// true only when a DisplayClient identity arrives in a connection response.
        /// </summary>
        public bool FirstOutgoingFrameSeen;
        /// <summary>
        /// When non-empty, replaces the account's server address and port for each connection
        /// attempt; a local-server reconnect and the DisplayClient branch can still override it
        /// afterwards, since they are applied later.
        /// </summary>
        public static string DEBUGmanualAddress = "";
        public static int DEBUGmanualPort = -1;
        private ClientDeviceApp clientDeviceApp;

        public bool SendForECHO;
        public bool ReceiveForECHO;

        private static readonly EasyConfConnectLibV2.Net.Utilities.Logger log = new EasyConfConnectLibV2.Net.Utilities.Logger();

        /// <summary>
        /// Grows by the payload length of each RawAVdata frame processed while RealFirstUser is
        /// set; nothing in this class resets it.
        /// </summary>
        public int DebugAmountOfBytesReceived;
        public int DebugFPSReceived;
        private HomeUserAccountData _userAccountData;

        /// <summary>
        /// Every TCP frame header here is 8 bytes: bytes 0 to 2 must be FF FE FD, byte 3 is the
        /// topic and bytes 4 to 7 are the payload length, read with BitConverter.ToInt32.
        /// </summary>
        private const int headerLength = 8;

        public int DEBUGaudioPacketsSend;
        public int DEBUGaudioPacketsReceived;
        public int DEBUGvideoPacketsSend;
        public int DEBUGvideoPacketsReceived;
        public bool DebugForcedAVdelay;
        public bool DebugStoreVideo;

        /// <summary>
        /// Own remote channel, taken from seat data. While it is zero no audio or video goes to the
        /// central side. The connection cleanup resets it to zero after a control disconnect, and
        /// also after a video disconnect when video runs over control.
        /// </summary>
        public byte CurrentOutputChannelID;
        /// <summary>
        /// Nonzero only while screen sharing is on; the send loop forwards audio packets whose ID
        /// equals it even when the conditions for normal audio sending do not hold.
        /// </summary>
        public byte ScreenShareAudioChannelID;
        public bool _VideoIsValid;
        /// <summary>
        /// Gates AddVideoPacket and the VideoIsValid getter. It is set from HasJoined on an
        /// approved response of a video-carrying connection and forced true for DisplayClient. It
        /// is cleared on every video connect and on every disconnect of a video-carrying
        /// connection.
        /// </summary>
        public bool ReadyForVideo;

        /// <summary>
        /// Per-connection state shared between a connection thread and the callers that queue
        /// commands. controlState and videoState are the only two instances, and they live as long
        /// as this object, so flags such as DisconnectThisConnection carry over across reconnects.
        /// </summary>
        public class TCPconnecttionStateClass
        {
            /// <summary>
            /// Payload length from the most recent header; the payload reader uses it right after
            /// the header has been read.
            /// </summary>
            public int messageLength = 0;
            public SslStream sslStream;
            /// <summary>
            /// Stream used for sending and reading: the raw NetworkStream during the plain
            /// handshake (and for DisplayClient throughout), the SslStream after TLS, and null
            /// between connections.
            /// </summary>
            public Stream dataStream;
            public bool IdentSeen;
            public bool KeepAliveSEnd;
            public bool IsVideo;
            /// <summary>
            /// One-shot request checked on each pass of the connection loop; the loop clears it,
            /// records DummyVideo as the reason and reconnects without the usual 1 s pause.
            /// </summary>
            public bool ForceDisconnect = false;
            /// <summary>
            /// Auto-reset event used as a send lock by SSLsendData. It is reset before each
            /// connection, so sends through SSLsendData wait until TLS is up and the handle has
            /// been set again.
            /// </summary>
            public EventWaitHandle sendWaitHandle;
            public int upgradelength = 0;
            public int CurrentUpgradeReceived = 0;
            /// <summary>
            /// Sticky soft disconnect: while true, the thread ends any live connection and stays
            /// parked before reconnecting. Nothing in this class sets it back to false.
            /// </summary>
            public bool DisconnectThisConnection = false;
            /// <summary>
            /// One-shot variant of the soft disconnect: cleared when seen, it ends the current
            /// connection with LocalDisconnectCommand, and the thread reconnects after the usual 1
            /// s pause.
            /// </summary>
            public bool SingleDisconnectThisConnection = false;
            /// <summary>
            /// Set by ProcessIdentify when a control response is handled and cleared at the start
            /// of each shutdown; ShowManageButtons depends on it.
            /// </summary>
            public bool IdentityValid = false;
            public enumNorriraStreamingTCP topic = enumNorriraStreamingTCP.none;
            /// <summary>
            /// header receives the assembled 8-byte frame header; tmpheader is the scratch buffer
            /// that each partial read lands in before being copied across at the current offset.
            /// </summary>
            public byte[] header = new byte[headerLength];
            public byte[] tmpheader = new byte[headerLength];
            /// <summary>
            /// Payload size limit: 20000 while handshaking, raised to 100000000 once a
            /// HomeClientConnectionResponse arrives, and set back to 20000 on each new connection.
            /// </summary>
            public int maxMessageLength = 20000;


            /// <summary>
            /// Time the last complete header arrived. The loop ends the connection with
            /// TimeOutConnection once this is older than C_HOME_TCP_TIMEOUT seconds.
            /// </summary>
            public DateTime LastPacketStamp = DateTime.Now;
            public DateTime connectionTime = DateTime.Now;
            /// <summary>
            /// Set after each successful write through SSLsendData; the keep-alive logic uses it so
            /// that a keep-alive is skipped while other traffic went out within the last second.
            /// </summary>
            public DateTime lastTransmissionTime = DateTime.Now;
            public DateTime tmpTime = DateTime.Now;

            /// <summary>
            /// Why the current or last connection ended; it is none while connected. The address
            /// choice at the start of an attempt reads the value left by the previous connection,
            /// before that value is reset to none.
            /// </summary>
            public EnumDisconnectedReason DisconnectedReason = EnumDisconnectedReason.NoConnection;

            /// <summary>
            /// Identity exchanged with the server. On the control state it also holds the
            /// participant, meeting, seat and voting data that the topic handlers update. A
            /// connection response in the encrypted phase replaces the whole object.
            /// </summary>
            public IdentifyClass myIdentity = new IdentifyClass();
            /// <summary>
            /// Encrypted, framed outgoing frames, locked on the list itself. It is capped at 100
            /// entries and cleared on every new connection, so anything queued while disconnected
            /// is dropped.
            /// </summary>
            public List<byte[]> CommandsForCentral = new List<byte[]>();

        }

        private Guid systemGuid;
        /// <summary>
        /// Selects the full client role. Only then are received audio and video raised,
        /// ParticipantsUpdated fired and own audio sent on the output channel. Otherwise the
        /// identity is marked IsDummyClient, upgrades are prevented, joining is automatic and the
        /// message thread runs below normal priority.
        /// </summary>
        public bool RealFirstUser; //= false;
        public bool started = false;

        /// <summary>
        /// Start marks videoState as IsVideo; both objects are passed to the connection threads and
        /// reused across every reconnect.
        /// </summary>
        public TCPconnecttionStateClass controlState = new TCPconnecttionStateClass();
        public TCPconnecttionStateClass videoState = new TCPconnecttionStateClass();

        private Thread BoschDCNswMessageThread = null;
        private Thread TCPcontrolThread = null;
        private Thread TCPVideoThread = null;

        /// <summary>
        /// True when video travels over the control connection. It is set for DisplayClient in
        /// Start, or by ProcessIdentify when the server's VersionEasyConfConnect is below
        /// C_VersionSupportDualConnectionConnect. Nothing here sets it back to false.
        /// </summary>
        bool ControlSupportsVideo = false;
        /// <summary>
        /// Lets the parked video thread connect. ProcessIdentify sets it for newer servers; it is
        /// cleared by a control shutdown that sends DoDisconnect.
        /// </summary>
        bool RunVideoThread = false;

        /// <summary>
        /// Polled by all three threads; threads blocked in a socket read only see it once that read
        /// returns or fails.
        /// </summary>
        public bool StopAllThreads = false;

        private string systemName = "";
        /// <summary>
        /// Session id from the last approved control response. Empty means no session, which keeps
        /// the video connection parked. It is also sent in each new identity, and LeaveMeeting, a
        /// control DoDisconnect or a control shutdown that sends DoDisconnect clear it again.
        /// </summary>
        private Guid SessionId = Guid.Empty;

        /// <summary>
        /// Account server address recorded at connect time; if userAccountData.ServerAddress later
        /// differs, the loop ends the connection with ConnectionDetailsChanged. Debug and redirect
        /// overrides do not enter this comparison.
        /// </summary>
        private string LastStreamSource = "";
        public string LastIgnoredThumPrint = "";
        public object AllStreamsLocker = new object();

        /// <summary>
        /// Set after every topic message and consumed by the message thread, so a burst of messages
        /// within one 100 ms sleep produces a single ParticipantsUpdated.
        /// </summary>
        bool DoUpdateparticipantsList = false;
        /// <summary>
        /// Recounted after each participant message and each approved control identity; see
        /// CalculateAmountOfRemoteParticipants.
        /// </summary>
        public int AmountRemoteParticipantWithWebcamEnabled = 0;

        /// <summary>
        /// Not read anywhere in this class.
        /// </summary>
        public static int MaxDummyVideos = 100;

        /// <summary>
        /// Assigning through the userAccountData property raises HostRoomGuidChanged because the
        /// backing field is still null; handlers attached after construction never see this first
        /// change.
        /// </summary>
        public ReceiveStreamClass(HomeUserAccountData userAccountData, Guid systemGuid, string systemName, bool RealFirstUser, TopSettings topSettings, ClientDeviceApp clientDeviceApp)
        {
            this.userAccountData = userAccountData;
            this.RealFirstUser = RealFirstUser;
            this.systemName = systemName;
            this.systemGuid = systemGuid;
            this.topSettings = topSettings;
            this.clientDeviceApp = clientDeviceApp;
        }

        /// <summary>
        /// Returns the address of the first wireless or Ethernet interface in enumeration order,
        /// whatever its operational state, as two hex digits per byte joined by hyphens. An
        /// interface with no physical address yields an empty string; with no interface of those
        /// types the result is "NoMac".
        /// </summary>
        public static string GetDeviceMacAddress()
        {
            foreach (var networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || networkInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                {
                    PhysicalAddress address = networkInterface.GetPhysicalAddress();
                    return BitConverter.ToString(address.GetAddressBytes());
                }
            }
            return "NoMac";
        }

        public delegate void TunnelEvent(byte[] data);

        public event Action<RejectedReason> OnRejectedReasonChange;
        /// <summary>
        /// Raised with every topic message's topic and decoded text before the text is parsed;
        /// handler exceptions are swallowed by the surrounding catch.
        /// </summary>
        public event Action<GalmeTo.EnumTopic, string> OnMessageReceived;
        /// <summary>
        /// Raised for each frame on the control connection after decryption and before topic
        /// handling; frames on the video connection are not reported.
        /// </summary>
        public event Action<enumNorriraStreamingTCP, byte[]> OnStreamMessageReceived;
        /// <summary>
        /// Raised with decrypted audio from Keepalive-typed AV packets on the control connection,
        /// full client only.
        /// </summary>
        public event Action<PacketAndStamp> OnAudioPacketReceived;
        public event Action<PacketAndStamp> OnVideoPacketReceived;
        /// <summary>
        /// Raised from the control thread's cleanup once the stop flags are set; the video thread
        /// never raises it.
        /// </summary>
        public event Action ConnectServerThreaderClosed;
        /// <summary>
        /// Raised with the rejected X509Certificate2 when ValidateServerCertificate refuses a
        /// server certificate.
        /// </summary>
        public event Action<object> CertificateError;
        public event Action ConnectionStatusChanged;
        public event Action ParticipantsUpdated;

 
        /// <summary>
        /// Raised on session loss: a DoDisconnect from the server on control, LeaveMeeting, a
        /// control shutdown that sends DoDisconnect, a changed session id for the full client, and
        /// each unrecoverable connect failure of the control thread from the eleventh in a row on.
        /// </summary>
        public event Action OnDisconnected;
        /// <summary>
        /// Raised when an approved response on a video-carrying connection reports HasJoined.
        /// </summary>
        public event Action OnDedicatedVideoConnected;
        /// <summary>
        /// Receives the decrypted payload of each TCPIPtunnel frame on the control connection;
        /// exceptions from handlers are swallowed.
        /// </summary>
        public event TunnelEvent tunnelEvent;

        /// <summary>
        /// When above zero, each connection is ended after a random time from this many seconds up
        /// to, but not including, twice as many. Example: 5 gives a limit of 5 to 9 s. A normal end
        /// reconnects at once as DummyVideo, while a soft end parks the connection.
        /// </summary>
        public static int DummyNormalDisconnectSeconds = 0;
        public static int DummySoftDisconnectSeconds = 0;


        public event Action HostRoomGuidChanged;


        /// <summary>
        /// Raises HostRoomGuidChanged before storing the new value, so handlers still read the old
        /// account data. It fires on the first assignment and whenever HostRoomGuid differs.
        /// </summary>
        public HomeUserAccountData userAccountData
        {
            get => _userAccountData;
            set
            {
                if (_userAccountData == null || _userAccountData.HostRoomGuid != value.HostRoomGuid)
                {
                    HostRoomGuidChanged?.Invoke();
                }
                _userAccountData = value;
            }
        }
        /// <summary>
        /// Sets the flags each thread polls, then gives each thread up to 1 s to exit before
        /// aborting it. The empty catch swallows anything thrown while joining or aborting. The
        /// thread joins run only when the message thread exists, that is after Start.
        /// </summary>
        public void Stop()
        {
            StopAllThreads = true;
            started = false;

            if (BoschDCNswMessageThread != null)
            {
                try
                {
                    if (!BoschDCNswMessageThread.Join(1000))
                    {
                        BoschDCNswMessageThread.Abort();
                        BoschDCNswMessageThread.Join();
                    }
                    if (!TCPcontrolThread.Join(1000))
                    {
                        TCPcontrolThread.Abort();
                        TCPcontrolThread.Join();
                    }
                    if (TCPVideoThread != null && !TCPVideoThread.Join(1000))
                    {
                        TCPVideoThread.Abort();
                        TCPVideoThread.Join();
                    }
                }
                catch
                {
                }
                BoschDCNswMessageThread = null;
                TCPcontrolThread = null;
            }
        }
        /// <summary>
        /// Does nothing while started is set. The control thread always starts; a DisplayClient
        /// gets no video thread and carries video over control instead.
        /// </summary>
        public void Start()
        {
            if (!started)
            {
                StopAllThreads = false;
                started = true;

                BoschDCNswMessageThread = new Thread(BoschDCNswMessageThreader);
                BoschDCNswMessageThread.IsBackground = true;
                // Non-primary clients run the message thread below normal priority.
                if (!RealFirstUser)
                {
                    BoschDCNswMessageThread.Priority = ThreadPriority.BelowNormal;
                }
                BoschDCNswMessageThread.Start();

                TCPcontrolThread = new Thread(TCPConnectToConnectServerThreader);
                TCPcontrolThread.IsBackground = true;
                TCPcontrolThread.Start(controlState);

                // Marked before the video thread starts because the threader reads IsVideo to
                // choose its role; for DisplayClient the state is marked but never connected.
                videoState.IsVideo = true;
                if (clientDeviceApp != ClientDeviceApp.DisplayClient)
                {
                    TCPVideoThread = new Thread(TCPConnectToConnectServerThreader);
                    TCPVideoThread.IsBackground = true;
                    TCPVideoThread.Start(videoState);
                }
                else
                {
                    ControlSupportsVideo = true;
                }
            }
        }

        /// <summary>
        /// Only indices inside the stored voting activity's answers are sent. Example: with 3
        /// answers, 0 to 2 are cast, while 3 or -1 return without sending anything.
        /// </summary>
        public void SendVote(int castedVoteIndex)
        {
            // A vote is casted

            if (castedVoteIndex < 0 || controlState.myIdentity.initialMeetingConditions.votingActivity.Voting.Answers.AnswerContainer.Count <= castedVoteIndex)
            {
                // Invalid, do not accept
                return;
            }
            GalmeTo.VotingAnswerContainerObject voteAnswer = controlState.myIdentity.initialMeetingConditions.votingActivity.Voting.Answers.AnswerContainer[castedVoteIndex];

            // The cast is a single CastIndividualResult naming the chosen answer's Id and this
            // participant; SendCastedVote queues it under the Voting topic on the control
            // connection.
            GalmeTo.VotingActivity voteActivity = new GalmeTo.VotingActivity();
            voteActivity.Type = GalmeTo.EnumActivityType.CastIndividualResult;
            GalmeTo.VotingIndividualResultContainer voteIndividualResult = new GalmeTo.VotingIndividualResultContainer();
            voteIndividualResult.AnswerId = voteAnswer.Id;
            voteIndividualResult.Participant = controlState.myIdentity.participant;
            voteActivity.Voting.VotingResults.IndividualResults.IndividualResults.Add(voteIndividualResult);
            SendCastedVote(voteActivity);
        }
        /// <summary>
        /// Polls every 100 ms until a stop flag is set; exceptions are logged and the loop
        /// continues.
        /// </summary>
        private void BoschDCNswMessageThreader()
        {
            while (true)
            {
                try
                {
                    if (StopAllThreads || GlobalObjects.ForceClosing)
                    {
                        break;
                    }

                    Thread.Sleep(100);

                    // Only the full client raises ParticipantsUpdated; for other clients the flag
                    // stays set and is never consumed.
                    if (RealFirstUser && DoUpdateparticipantsList)
                    {
                        DoUpdateparticipantsList = false;
                        ParticipantsUpdated?.Invoke();
                    }


                }
                catch (Exception e)
                {
                    log.Error("BoschDCNswMessageThreader exception: " + e.Message + " stack: " + e.StackTrace, e);
                }
            }

        }

        /// <summary>
        /// Payload is an 8-byte header, whose first Int32 is the topic and whose other 4 bytes are
        /// not read here, followed by UTF-16 text decoded with Encoding.Unicode. A payload under 8
        /// bytes throws during decoding, which leaves the text empty and skips the switch. Parse
        /// failures inside a case are logged. Either way the participants-updated flag is set at
        /// the end.
        /// </summary>
        private void ProcessBoschMessages(byte[] decrypteddata, TCPconnecttionStateClass state)
        {
            GalmeTo.EnumTopic Topic = GalmeTo.EnumTopic.Meeting;
            string utf8string = "";
            try
            {
                Topic = (GalmeTo.EnumTopic)BitConverter.ToInt32(decrypteddata, 0);
                byte[] staticMessage = new byte[decrypteddata.Length - 8];
                Array.Copy(decrypteddata, 8, staticMessage, 0, decrypteddata.Length - 8);
                utf8string = Encoding.Unicode.GetString(staticMessage);
                OnMessageReceived?.Invoke(Topic, utf8string);
            }
            catch
            {
            }
            if (utf8string != "")
            {
                try
                {
                    switch (Topic)
                    {
                        // MeetingStopped discards all stored meeting conditions, including seats,
                        // request list and voting, by replacing them with a fresh object.
                        case GalmeTo.EnumTopic.Meeting:
                            {
                                GalmeTo.MeetingActivity meetingActivity = Serialization.DeserializeObject<GalmeTo.MeetingActivity>(utf8string);
                                if (meetingActivity.Type == GalmeTo.EnumActivityType.MeetingStopped)
                                {
                                    state.myIdentity.initialMeetingConditions = new InitialMeetingConditions();
                                }
                            }
                            break;

                        // The active-seat list is updated first; the remote channel is taken only
                        // when the seat belongs to this participant.
                        case GalmeTo.EnumTopic.Seat:
                            {
                                GalmeTo.SeatActivity seatActivity = Serialization.DeserializeObject<GalmeTo.SeatActivity>(utf8string);
                                ProcessSeatActivity(seatActivity);
                                if (seatActivity.Seat.Participant.guid == state.myIdentity.participant.guid)
                                {
                                    CurrentOutputChannelID = (byte)seatActivity.Seat.SeatData.RemoteChannelNumber;
                                }
                            }
                            break;
                        case GalmeTo.EnumTopic.Discussion:
                            {
                                GalmeTo.DiscussionActivity discussionActivity = Serialization.DeserializeObject<GalmeTo.DiscussionActivity>(utf8string);
                                if (discussionActivity.Type == GalmeTo.EnumActivityType.RequestListUpdated)
                                {
                                    // A RequestListUpdated replaces the whole request list with the
                                    // current participant guids; it is not merged.
                                    state.myIdentity.initialMeetingConditions.requestList = discussionActivity.Discussion.RequestList.Participants.ParticipantContainer.Select(s => s.guid).ToList();
                                }
                            }
                            break;

                        case GalmeTo.EnumTopic.Voting:
                            {
                                // The activity is stored on this state's conditions and again on
                                // controlState's by ProcessVotingActivity; SendVote reads the copy
                                // on controlState.
                                GalmeTo.VotingActivity votingActivity = Serialization.DeserializeObject<GalmeTo.VotingActivity>(utf8string);
                                if (state.myIdentity.initialMeetingConditions != null)
                                {
                                    state.myIdentity.initialMeetingConditions.votingActivity = votingActivity;
                                }

                                ProcessVotingActivity(votingActivity);
                            }
                            break;
                        // A change to this participant first updates the output channel, then
                        // replaces the stored participant. The meeting list is updated under a
                        // lock on its container: an unknown guid is appended, and a known one is
                        // replaced at its index.
                        case GalmeTo.EnumTopic.Participant:
                            {
                                GalmeTo.ParticipantActivity participantActivity = Serialization.DeserializeObject<GalmeTo.ParticipantActivity>(utf8string);

                                if (participantActivity.Participant.guid == state.myIdentity.participant.guid)
                                {
                                    ProcessMe(participantActivity.Participant);

                                    state.myIdentity.participant = participantActivity.Participant;
                                }
                                if (state.myIdentity.initialMeetingConditions != null && state.myIdentity.initialMeetingConditions.meeting != null)
                                {
                                    lock (state.myIdentity.initialMeetingConditions.meeting.Participants.ParticipantContainer)
                                    {
                                        var p = state.myIdentity.initialMeetingConditions.meeting.Participants.ParticipantContainer.FirstOrDefault(s => s.guid == participantActivity.Participant.guid);
                                        if (p == null)
                                        {
                                            state.myIdentity.initialMeetingConditions.meeting.Participants.ParticipantContainer.Add(participantActivity.Participant);
                                        }
                                        else
                                        {
                                            int i = state.myIdentity.initialMeetingConditions.meeting.Participants.ParticipantContainer.IndexOf(p);
                                            state.myIdentity.initialMeetingConditions.meeting.Participants.ParticipantContainer[i] = participantActivity.Participant;
                                        }
                                    }
                                }

                                // Recounted after every participant message, whether or not the
                                // meeting list changed.
                                CalculateAmountOfRemoteParticipants(state);
                            }
                            break;


                        // Only LogMessage and ClearLogMessageQueue change state: the first stores
                        // the latest activity, replacing any earlier one, and the second clears
                        // it.
                        case GalmeTo.EnumTopic.Session:
                            {
                                GalmeTo.SessionActivity serverActivity = Serialization.DeserializeObject<GalmeTo.SessionActivity>(utf8string);

                                if (state.myIdentity.initialMeetingConditions != null)
                                {
                                    switch (serverActivity.Type)
                                    {
                                        case GalmeTo.EnumActivityType.FreeSeat:
                                            break;
                                        case GalmeTo.EnumActivityType.LocalAction:
                                            break;
                                        case GalmeTo.EnumActivityType.SeatTypeChange:
                                            break;

                                        case GalmeTo.EnumActivityType.LogMessage:
                                            {
                                                state.myIdentity.initialMeetingConditions.SessionActivity = serverActivity;
                                            }
                                            break;

                                        case GalmeTo.EnumActivityType.ClearLogMessageQueue:
                                            {
                                                state.myIdentity.initialMeetingConditions.SessionActivity = null;
                                            }
                                            break;
                                    }
                                }
                            }
                            break;
                        default:
                            // Unknown topics are only logged; the participants-updated flag below
                            // is still set.
                            log.Warn(string.Format("Unknown activity received: {0}", Topic), null);
                            break;
                    }
                }
                catch (Exception e)
                {
                    log.Error("ProcessBoschMessages exception: " + e.Message + " stack: " + e.StackTrace, e);
                }
            }

            DoUpdateparticipantsList = true;
        }

        /// <summary>
        /// The cast keeps only the low byte, so a RemoteChannelNumber of 300 becomes 44. Zero
        /// leaves the client without an output channel, which stops AV sending.
        /// </summary>
        private void ProcessMe(GalmeTo.ParticipantContainer participantActivity)
        {
            CurrentOutputChannelID = (byte)participantActivity.Seat.SeatData.RemoteChannelNumber;
        }

        /// <summary>
        /// Counts participants connected as RemoteSeat that have a channel above 0. With no meeting
        /// or participants loaded, the count becomes 0.
        /// </summary>
        private void CalculateAmountOfRemoteParticipants(TCPconnecttionStateClass state)
        {
            int remoteAmount = 0;
            if (state.myIdentity?.initialMeetingConditions?.meeting?.Participants != null)
            {
                foreach (var participant in state.myIdentity.initialMeetingConditions.meeting.Participants.ParticipantContainer)
                {
                    // Example: three RemoteSeat participants on channels 0, 2 and 5 give a count
                    // of 2; the count is replaced, not added to.
                    if (participant.Seat.SeatData.ConferenceType == GalmeTo.EnumConferenceType.RemoteSeat && participant.Seat.SeatData.RemoteChannelNumber > 0)
                    {
                        remoteAmount++;
                    }
                }
            }
            AmountRemoteParticipantWithWebcamEnabled = remoteAmount;
        }

        byte[] StringToUTF8ByteArray(string pXmlString)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            Byte[] byteArray = encoding.GetBytes(pXmlString);
            return byteArray;
        }

        /// <summary>
        /// True only for a validated control identity that has remote-manage or the participant's
        /// ManageRights.
        /// </summary>
        public bool ShowManageButtons
        {
            get
            {
                return controlState.IdentityValid && (controlState.myIdentity.IsRemoteManage || controlState.myIdentity.participant.ParticipantData.ManageRights);
            }
        }

        /// <summary>
        /// Prefixes the tunnel command byte to the data, so 10 data bytes become an 11-byte
        /// message, then queues it on control as ControlClientTunnel.
        /// </summary>
        public void AddUIcontrolTunnelCommand(byte[] data, EnumTunnelCommands tunnelCommand)
        {
            byte[] message = new byte[data.Length + 1];
            message[0] = (byte)tunnelCommand;
            Array.Copy(data, 0, message, 1, data.Length);
            AddCommandForControl(message, enumNorriraStreamingTCP.ControlClientTunnel);
        }
        public void AddTCPIPtunnelCommand(Guid connectionID, int port,  byte[] data, int length, EnumTunnelCommands tunnelCommand)
        {
            // 1 byte: command
            // 2 bytes: port to bind to
            // The UID of the tunnel - 16 bytes, a GUID
            byte[] uid = connectionID.ToByteArray();
            // n bytes: The payload to send over the tunnel, dynamic length

            byte[] message = new byte[uid.Length + length + 3];
            message[0] = (byte)tunnelCommand;
            // The port is stored little-endian in two bytes: 8080 (0x1F90) becomes 0x90 then 0x1F,
            // and bits above 16 are dropped.
            message[1] = (byte)(port & 0xff);
            message[2] = (byte)((port >> 8) & 0xff);
            Array.Copy(uid, 0, message, 3, uid.Length);
            // Only the first length bytes of data are copied, so data may be a larger buffer; the
            // message totals 19 + length bytes.
            Array.Copy(data, 0, message, 3+ uid.Length, length);
            AddCommandForControl(message, enumNorriraStreamingTCP.TCPIPtunnel);
        }

        /// <summary>
        /// Queues on the control connection.
        /// </summary>
        public void AddCommandForControl(byte[] message, enumNorriraStreamingTCP command)
        {
            AddCommandForControl(message, command, controlState);
        }

        /// <summary>
        /// Null and empty messages are framed with an empty payload; others are compressed and
        /// encrypted with key 1 first. Framing happens inside the lock. The queue keeps the newest
        /// 100 frames, so adding a 101st drops the oldest. The connection thread drains the list on
        /// its next encrypted pass.
        /// </summary>
        public void AddCommandForControl(byte[] message, enumNorriraStreamingTCP command, TCPconnecttionStateClass state)
        {
            if (message == null)
                message = new byte[0];

            byte[] encrypdata;
            if (message.Length != 0)
            {
                encrypdata = GlobalSharedDataLib.Net.Encryption.Chart.Instance.EncryptCompress(message, 1);
            }
            else
            {
                encrypdata = message;
            }

            lock (state.CommandsForCentral)
            {
                byte[] sendBytesArray = Packetization.GenerateHeaderAndRawDataTCP(encrypdata, command);

                state.CommandsForCentral.Add(sendBytesArray);
                while (state.CommandsForCentral.Count > 100)
                {
                    state.CommandsForCentral.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Wraps the bytes in the 8-byte topic header and queues them as BoschMessageToCentral on
        /// control, where they are encrypted like any other command.
        /// </summary>
        public void AddBoschToQueue(GalmeTo.EnumTopic topic, byte[] bytes)
        {
            byte[] sendBytesBosch = GenerateHeaderAndRawData(topic, bytes);

            AddCommandForControl(sendBytesBosch, enumNorriraStreamingTCP.BoschMessageToCentral);
        }

        /// <summary>
        /// Result is 8 + buffer.Length bytes; the header's length field holds buffer.Length, not
        /// the total.
        /// </summary>
        private byte[] GenerateHeaderAndRawData(GalmeTo.EnumTopic type, byte[] buffer)
        {

            byte[] header = GenerateHeader(type, buffer.Length);
            var sendBytesArray = new byte[buffer.Length + 8];
            Array.Copy(header, 0, sendBytesArray, 0, 8);
            Array.Copy(buffer, 0, sendBytesArray, 8, buffer.Length);
            return sendBytesArray;
        }

        /// <summary>
        /// Both fields are written little-endian regardless of platform. Example: topic 3 with
        /// length 300 (0x12C) gives 03 00 00 00 2C 01 00 00.
        /// </summary>
        private byte[] GenerateHeader(GalmeTo.EnumTopic type, Int32 length)
        {
            Int32 HeaderTopic = (Int32)type;
            byte[] sendbytesHeader = new byte[8];

            sendbytesHeader[0] = (byte)(HeaderTopic & 0xFF);
            sendbytesHeader[1] = (byte)((HeaderTopic >> 8) & 0xFF);
            sendbytesHeader[2] = (byte)((HeaderTopic >> 16) & 0xFF);
            sendbytesHeader[3] = (byte)((HeaderTopic >> 24) & 0xFF);

            sendbytesHeader[4] = (byte)(length & 0xFF);
            sendbytesHeader[5] = (byte)((length >> 8) & 0xFF);
            sendbytesHeader[6] = (byte)((length >> 16) & 0xFF);
            sendbytesHeader[7] = (byte)((length >> 24) & 0xFF);
            return sendbytesHeader;
        }

        /// <summary>
        /// Stores the channel in settings and flags the control loop, which sends
        /// RequestAudioChannel with the stored value on its next encrypted pass; repeated calls
        /// before then send only the last channel.
        /// </summary>
        public void ChangeAudioChannel(byte channel)
        {
            topSettings.applicationSettings.ChannelNumber = channel;
            DoChangeAudioChannel = true;
        }


        /// <summary>
        /// Counts consecutive unrecoverable connect failures across both threads; any successful
        /// connect resets it to 0.
        /// </summary>
        public int ConnectionFailCount { get; set; } = 0;



        /// <summary>
        /// Accepts the certificate when there are no policy errors, when its thumbprint matches the
        /// first redist entry's trusted thumb, or when the thumbprint is in the stored list. A
        /// refusal records RemoteServerNotTrustedCertificate and raises both events before returning false.
        /// </summary>
        public bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
            {
                return true;
            }

            // Thumbprints are compared as exact strings.
            X509Certificate2 x509Certificate2 = (X509Certificate2)certificate;
            string thumb = x509Certificate2.Thumbprint;

            // Always reads controlState, even when the video connection is the one validating.
            if (controlState.myIdentity.RedistServerDetails?.Count > 0 && controlState.myIdentity.RedistServerDetails[0].LocalServerTrustedThumb == thumb)
            {
                //This is the thumb of the local server, trusted encrypted connection
                return true;
            }
            // Each string in applicationSettings.AudioSettings is compared as a remembered
            // thumbprint.
            foreach (string Thumbprint in GlobalObjects.topSettings.applicationSettings.AudioSettings)
            {
                if (Thumbprint == thumb)
                {
                    //This is trusted encrypted connection, remembered from earlier
                    return true;
                }
            }
            log.Error(string.Format("Certificate error: {0}", sslPolicyErrors), null);
            //Do not allow this client to communicate with unauthenticated servers.
            controlState.myIdentity.reason = RejectedReason.RemoteServerNotTrustedCertificate;
            ConnectionStatusChanged?.Invoke();

            CertificateError?.Invoke(x509Certificate2);

            return false;
        }
        public bool SendForECHOtimer = false;

        /// <summary>
        /// Runs one connection role for the life of the object, reconnecting until stopped. Each
        /// attempt waits while parked, picks the address, connects, runs the plain handshake,
        /// switches to TLS, then alternates sending queued data and reading one message. Any
        /// exception ends the attempt, and the outer loop tries again.
        /// </summary>
        private void TCPConnectToConnectServerThreader(object connectionstate)
        {
            TCPconnecttionStateClass state = (TCPconnecttionStateClass)connectionstate;

            // Zero-length KeepAlive header. It serves as the first hello in plain mode and afterwards
            // as the keep-alive that is sent about once per second.
            byte[] checkConnectionAlive = Packetization.GenerateHeaderTCP(0, enumNorriraStreamingTCP.KeepAlive);

            byte[] tmpReceivedDataBuffer = new byte[2 * 8 * 1024];

            // Second of the minute in which the last keep-alive was queued.
            int offset = 0;
            // Reused list of frames to write on one pass; cleared at the start of every encrypted
            // pass.
            List<byte[]> CommandsToSend = new List<byte[]>();

            // Created signaled so that the first send can pass; it is reset again before each
            // connection.
            state.sendWaitHandle = new EventWaitHandle(true, EventResetMode.AutoReset);

            bool keepalive = true;

            // Connection method that produced the current socket; it is written back into settings
            // once TLS succeeds.
            int lastMethodUsed = 0;



            while (true)
            {
                // Set only when the server answers Continue. If the attempt ends without it, the
                // final cleanup flips UseAlternativePort for the next try.
                bool didConnect = false;
                // Per-attempt flag: once set, the next pass ends the connection as DummyVideo.
                bool requestDummmyClose = false;

                try
                {
                    if (StopAllThreads || GlobalObjects.ForceClosing)
                    {
                        break;
                    }

                    try
                    {
                        // Parks the thread while a soft disconnect is requested. The video
                        // connection also stays parked until a session id exists and
                        // ProcessIdentify has enabled the separate video thread. Redist details
                        // are cleared here, so a later DisconnectAndReconnectToLocalServer
                        // reconnect cannot reuse stale ones.
                        while (state.DisconnectThisConnection || ((state.IsVideo) && (SessionId == Guid.Empty || !RunVideoThread)))
                        {
                            keepalive = true;
                            state.myIdentity.RedistServerDetails = null;
                            Thread.Sleep(10);
                            if (StopAllThreads || GlobalObjects.ForceClosing)
                            {
                                return;
                            }
                        }

                        // A missing address throws UriFormatException, as does a host that
                        // UriBuilder cannot use. The handler below reports UnhandledException
                        // without any TCP attempt, and the thread retries after its 1 s pause.
                        if (userAccountData.ServerAddress == null)
                            throw new System.UriFormatException("ServerAddress is null");
                        // Trimming writes back to the account, and LastStreamSource is later
                        // compared with this trimmed value.
                        userAccountData.ServerAddress = userAccountData.ServerAddress.Trim();
                        Uri preferredAddress = new UriBuilder(Uri.UriSchemeHttp, userAccountData.ServerAddress, userAccountData.ServerPort).Uri;
                        if (DEBUGmanualAddress != "")
                        {
                            preferredAddress = new UriBuilder(Uri.UriSchemeHttp, DEBUGmanualAddress, DEBUGmanualPort).Uri;
                        }
                        // Shared global timeout: each connect sets it to 3, a successful TLS
                        // switch sets it to 8, and both threads write it.
                        GlobalData.C_HOME_TCP_TIMEOUT = 3;

                        bool useLastLocalIPAddresses = false;
                        // After a HomeClientConnectionResponse that carried redist details, reconnect
                        // straight to the first local address. The identity object from the previous
                        // connection is reused rather than rebuilt.
                        if (state.DisconnectedReason == EnumDisconnectedReason.DisconnectAndReconnectToLocalServer)
                        {
                            try
                            {
                                if (state.myIdentity.RedistServerDetails?.Count > 0)
                                {
                                    useLastLocalIPAddresses = true;

                                    preferredAddress = new UriBuilder(Uri.UriSchemeHttp, state.myIdentity.RedistServerDetails[0].LocalIPaddress, state.myIdentity.RedistServerDetails[0].localPort).Uri;
                                }
                            }
                            catch
                            {
                            }
                        }

                        if (clientDeviceApp == ClientDeviceApp.DisplayClient)
                        {
                            if (state.DisconnectedReason == EnumDisconnectedReason.DisconnectAndReconnectToLocalhostPort && state.myIdentity.ServerAddress == "127.0.0.1")
                            {
                                //Running display client: yes redirect local (fast)
                                preferredAddress = new UriBuilder(Uri.UriSchemeHttp, "127.0.0.1", state.myIdentity.ServerPort).Uri;
                                state.myIdentity.ServerAddress = "";
                            }
                            else
                            {
                                //Running display client
                                preferredAddress = new UriBuilder(Uri.UriSchemeHttp, "127.0.0.1", userAccountData.ServerPort).Uri;
                            }
                        }


                        Uri preferProxy = null;
                        // A proxy is used only when UsePreferedProxyAddress is set. If its Uri
                        // cannot be built, the error is logged and the attempt goes ahead without
                        // a proxy.
                        if (topSettings.ProxySettings?.UsePreferedProxyAddress ?? false)
                        {
                            try
                            {
                                preferProxy = new UriBuilder(Uri.UriSchemeHttp, topSettings.ProxySettings.ProxyAddress, topSettings.ProxySettings.ProxyPort).Uri;
                            }
                            catch (Exception e)
                            {
                                log.Error("preferredProxy exception: " + e.Message, e);
                            }
                        }

                        // Blocks SSLsendData until TLS is set up; this is why the plain handshake
                        // writes straight to the socket stream.
                        state.sendWaitHandle.Reset();


                        // ProxiedTcpSocket.Create reports whether the socket connected and whether
                        // a failure was recoverable; the socket is disposed when this attempt
                        // ends.
                        using (Socket tcpClient = Utilities.ProxiedTcpSocket.Create(preferredAddress, preferProxy, topSettings.ProxySettings.Username, topSettings.ProxySettings.Password, out bool isConnected, out bool isRecoverable, ref topSettings.connectionMethod))
                        {

                            if (!isConnected)
                            {
                                // Only unrecoverable failures count. From the eleventh in a row,
                                // the control thread raises OnDisconnected on each further failure
                                // until a connect succeeds.
                                if (!isRecoverable)
                                {
                                    ConnectionFailCount++;
                                    if (ConnectionFailCount >= 11)
                                    {
                                        if (!state.IsVideo)
                                            OnDisconnected?.Invoke();
                                    }
                                }
                            }
                            else
                            {
                                // Rotates the method for the next attempt, 0 to 1 to 2 and back to
                                // 0. If TLS succeeds, the used method is put back, so only failed
                                // handshakes move on to another method.
                                lastMethodUsed = topSettings.connectionMethod;
                                topSettings.connectionMethod++;
                                if (topSettings.connectionMethod > 2)
                                    topSettings.connectionMethod = 0;

                                NetworkStream networkStream = new NetworkStream(tcpClient);

                                state.dataStream = networkStream;

                                bool SSLactivated = false;
                                state.KeepAliveSEnd = false;


                                ConnectionFailCount = 0;

                                // These timeouts use the value just set to 3, so reads and writes
                                // on this socket give up after 3 s.
                                tcpClient.ReceiveTimeout = GlobalData.C_HOME_TCP_TIMEOUT * 1000;
                                tcpClient.SendTimeout = GlobalData.C_HOME_TCP_TIMEOUT * 1000;

                                LastStreamSource = userAccountData.ServerAddress;
                                state.IdentSeen = false;
                                state.maxMessageLength = 20000;

                                state.DisconnectedReason = EnumDisconnectedReason.none;
                                state.ForceDisconnect = false;

                                // sendAudioPacketList is shared by both connection threads, so a
                                // connect on either one drops queued audio. Queued video is
                                // dropped only by a thread that carries video.
                                lock (sendAudioPacketList)
                                {
                                    sendAudioPacketList.Clear();
                                }
                                if (ControlSupportsVideo || state.IsVideo)
                                {
                                    lock (sendVideoPacketList)
                                    {
                                        sendVideoPacketList.Clear();
                                    }
                                }


                                // Commands queued while disconnected are discarded here, before
                                // the handshake.
                                lock (state.CommandsForCentral)
                                {
                                    state.CommandsForCentral.Clear();
                                }

                                // The handshake never refreshes this stamp. The server must
                                // therefore accept within C_HOME_TCP_TIMEOUT (3 s) of connecting,
                                // or the TimeOutConnection check breaks the link.
                                state.LastPacketStamp = DateTime.Now;


                                state.connectionTime = state.LastPacketStamp;



                                // Short pause before the handshake begins.
                                Thread.Sleep(200);
                                // Every new video connection clears the readiness flags and the AV
                                // sync counters.
                                if (state.IsVideo)
                                {
                                    //Force to wait for new key frame.
                                    VideoIsValid = false;
                                    FirstOutgoingFrameSeen = false;
                                    ReadyForVideo = false;

                                    AVsyncSendCounter = 0;
                                    AVsyncSendCounterPresentation = 0;
                                }

                                // Limits are drawn once per connection. With the seconds at 0,
                                // both limits are 0 and the checks below are skipped.
                                Random rand = new Random();
                                int MaxRandomNormalDisconnectCounter = rand.Next(DummyNormalDisconnectSeconds, 2 * DummyNormalDisconnectSeconds);
                                int MaxRandomSoftDisconnectCounter = rand.Next(DummySoftDisconnectSeconds, 2 * DummySoftDisconnectSeconds);
                                DateTime dummyConnectTime = DateTime.Now;

                                while (true)
                                {
                                    DateTime tmpTime = DateTime.Now;

                                    if (DummyNormalDisconnectSeconds > 0)
                                    {
                                        if ((tmpTime - dummyConnectTime).TotalSeconds > MaxRandomNormalDisconnectCounter)
                                        {
                                            requestDummmyClose = true;
                                        }
                                    }
                                    if (DummySoftDisconnectSeconds > 0)
                                    {
                                        if ((tmpTime - dummyConnectTime).TotalSeconds > MaxRandomSoftDisconnectCounter)
                                        {
                                            state.DisconnectThisConnection = true;
                                        }
                                    }
                                    // Leaving here keeps the reason none, so the video branch of
                                    // the shutdown still sends DoDisconnect.
                                    if (state.IsVideo && (SessionId == Guid.Empty || !RunVideoThread))
                                    {
                                        //Just high ongoing connection - no need now
                                        break;
                                    }


                                    if (DebugForcedAVdelay)
                                    {
                                        DebugForcedAVdelay = false;
                                        Thread.Sleep(1000);
                                    }


                                    // The stop flags record ForceCloseApp, and the reason check
                                    // below then ends the loop.
                                    if (StopAllThreads || GlobalObjects.ForceClosing)
                                    {
                                        state.DisconnectedReason = EnumDisconnectedReason.ForceCloseApp;
                                    }


                                    // Checked before the other reason checks, so it overwrites any
                                    // reason already set, for example SSLconnectionException or
                                    // UnexpectedAnswerFromServer from the previous pass.
                                    if (state.ForceDisconnect || requestDummmyClose)
                                    {
                                        state.ForceDisconnect = false;
                                        state.DisconnectedReason = EnumDisconnectedReason.DummyVideo;
                                        break;
                                    }


                                    // The sticky flag also records LocalDisconnectCommand, which
                                    // skips DoDisconnect and the session reset during shutdown.
                                    if (state.DisconnectThisConnection || state.SingleDisconnectThisConnection)
                                    {
                                        state.SingleDisconnectThisConnection = false;
                                        state.DisconnectedReason = EnumDisconnectedReason.LocalDisconnectCommand;
                                    }



                                    // The TimeOutConnection, TCPdisconnected and ConnectionDetailsChanged checks run
                                    // in order, and the last one that matches wins. Any reason
                                    // other than none ends the loop.
                                    if ((tmpTime - state.LastPacketStamp).TotalSeconds > GlobalData.C_HOME_TCP_TIMEOUT)
                                    {
                                        state.DisconnectedReason = EnumDisconnectedReason.TimeOutConnection;
                                    }
                                    if (!tcpClient.Connected)
                                    {
                                        state.DisconnectedReason = EnumDisconnectedReason.TCPdisconnected;
                                    }

                                    if (userAccountData.ServerAddress != LastStreamSource)
                                    {
                                        state.DisconnectedReason = EnumDisconnectedReason.ConnectionDetailsChanged;
                                    }


                                    if (state.DisconnectedReason != EnumDisconnectedReason.none || state.DisconnectThisConnection)
                                    {
                                        break;
                                    }


                                    // Plain-mode handshake. Only KeepAlive and HomeClientConnectionResponse headers
                                    // are accepted, and each pass handles one message before looping
                                    // back.
                                    if (!SSLactivated)
                                    {
                                        // Paces the handshake at one message per 100 ms pass.
                                        Thread.Sleep(100);

                                        // The hello goes out once per connection; the server's
                                        // KeepAlive reply drives the identity step below.
                                        if (!state.KeepAliveSEnd)
                                        {
                                            state.KeepAliveSEnd = true;
                                            networkStream.Write(checkConnectionAlive, 0, checkConnectionAlive.Length);
                                            networkStream.Flush();
                                        }


                                        // Reads only once a whole header is buffered, so a partial
                                        // header never blocks this pass.
                                        if (tcpClient.Available < headerLength)
                                        {
                                            continue;
                                        }
                                        networkStream.Read(state.header, 0, headerLength);
                                        state.messageLength = BitConverter.ToInt32(state.header, 4);

                                        state.topic = (enumNorriraStreamingTCP)state.header[3];

                                        if (state.header[0] != 0xFF || state.header[1] != 0xFE || state.header[2] != 0xFD)
                                        {
                                            log.Error(string.Format("Handshake mode: TCP illegal header found from {0}, broke the connection", tcpClient.RemoteEndPoint), null);
                                            break;
                                        }
                                        // The limit is 20000 bytes while handshaking; a HomeClientConnectionResponse
                                        // raises it to 100000000 for the encrypted phase.
                                        if (state.messageLength > state.maxMessageLength)
                                        {
                                            log.Error(string.Format("Handshake mode: TCP illegal message size from {0}, larger than 2 Kbyte", tcpClient.RemoteEndPoint), null);
                                            break;
                                        }
                                        if (state.topic != enumNorriraStreamingTCP.KeepAlive && state.topic != enumNorriraStreamingTCP.HomeClientConnectionResponse)
                                        {
                                            log.Error(string.Format("Handshake mode: TCP illegal topic received from {0}, {1}", tcpClient.RemoteEndPoint, state.topic), null);
                                            break;
                                        }
                                        // For a zero-length message this stays an empty array.
                                        byte[] receivedData = new byte[state.messageLength];
                                        if (state.messageLength > 0)
                                        {
                                            byte[] tmpdata = new byte[state.messageLength];
                                            int TotalReceived = 0;
                                            // Keeps reading until the declared length has arrived.
                                            // A read that returns 0 means the server closed the
                                            // link, and the connection ends.
                                            while (TotalReceived < state.messageLength)
                                            {
                                                int Received = networkStream.Read(tmpdata, 0, state.messageLength - TotalReceived);
                                                if (Received > 0)
                                                {
                                                    Array.Copy(tmpdata, 0, receivedData, TotalReceived, Received);
                                                    TotalReceived += Received;
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }
                                            if (TotalReceived < state.messageLength)
                                            {
                                                break;
                                            }
                                        }

                                        byte[] receivedDataDecrypted = null;

                                        switch (state.topic)
                                        {
                                            case enumNorriraStreamingTCP.KeepAlive: //Try to connect
                                                {
                                                    // Only the first KeepAlive on a connection is answered,
                                                    // and the answer is this client's identity sent as
                                                    // Identify. Resent KeepAlives are ignored until IdentSeen
                                                    // is cleared.
                                                    if (state.IdentSeen)
                                                    {
                                                        //Only accept 1 message pr connection
                                                        continue;
                                                    }
                                                    state.IdentSeen = true;
                                                    // Four zero bytes as the requested receive channels.
                                                    byte[] requestedchannels = new byte[4];

                                                    // After a local-server reconnect, the identity kept
                                                    // from the server's earlier reply is sent back
                                                    // unchanged.
                                                    if (!useLastLocalIPAddresses)
                                                    {
                                                        state.myIdentity = CreateIdentifyObject(userAccountData.RemoteAuthenticationID, userAccountData.HostRoomGuid, SessionId, systemGuid, systemName, requestedchannels);
                                                        if (state.IsVideo)
                                                        {
                                                            state.myIdentity.identityType = IdentityType.VideoOnly;
                                                        }
                                                        state.myIdentity.DeviceApp = clientDeviceApp;
                                                        state.myIdentity.IsDummyClient = !RealFirstUser;
                                                        state.myIdentity.RequestLocalServer = keepalive;
                                                        state.myIdentity.PreventUpgrade = topSettings.PreventUpgrade || !RealFirstUser;
                                                    }

                                                    // Written straight to the NetworkStream because
                                                    // sendWaitHandle is still reset here and SSLsendData
                                                    // would wait.
                                                    byte[] sendbytesIndentity = Serialization.SerializeObject<IdentifyClass>(state.myIdentity);

                                                    byte[] encrypdata = GlobalSharedDataLib.Net.Encryption.Chart.Instance.EncryptCompress(sendbytesIndentity, 1);

                                                    byte[] sendbytesArrayOut = Packetization.GenerateHeaderAndRawDataTCP(encrypdata, enumNorriraStreamingTCP.Identify);
                                                    networkStream.Write(sendbytesArrayOut, 0, sendbytesArrayOut.Length);
                                                }
                                                break;
                                            case enumNorriraStreamingTCP.HomeClientConnectionResponse:
                                                {
                                                    if (state.messageLength > 0)
                                                    {
                                                        // The reply payload is decrypted and decompressed
                                                        // with key 1.
                                                        receivedDataDecrypted = GlobalSharedDataLib.Net.Encryption.Chart.Instance.DeCryptDecrompress(receivedData, 1);
                                                    }
                                                    state.maxMessageLength = 100000000;

                                                    // Only Approved and reason are taken from the reply;
                                                    // the rest of the local identity stays as it was
                                                    // sent.
                                                    IdentifyClass reject = Serialization.DeserializeObject<IdentifyClass>(receivedDataDecrypted);

                                                    state.myIdentity.Approved = reject.Approved;
                                                    state.myIdentity.reason = reject.reason;

                                                    // The reject reason selects the outcome.
                                                    // RedirectConnection stores the new endpoint and
                                                    // reconnects. Continue is the path
                                                    // that switches to TLS and continues. Every other
                                                    // reason closes the connection.
                                                    if (state.myIdentity.reason == RejectedReason.RedirectConnection)
                                                    {
                                                        state.myIdentity.ServerAddress = reject.ServerAddress;
                                                        state.myIdentity.ServerPort = reject.ServerPort;
                                                        state.DisconnectedReason = EnumDisconnectedReason.DisconnectAndReconnectToLocalhostPort;
                                                    }
                                                    else if (state.myIdentity.reason == RejectedReason.Continue)
                                                    {
                                                        state.IdentSeen = false;
                                                        // Short pause before TLS negotiation starts.
                                                        Thread.Sleep(250);
                                                        if (clientDeviceApp != ClientDeviceApp.DisplayClient)
                                                        {
                                                            try
                                                            {
                                                                // leaveInnerStreamOpen is true, and the socket is
                                                                // closed by the using block.
                                                                // ValidateServerCertificate decides trust, and the
                                                                // account's server address is used as the TLS host
                                                                // name.
                                                                state.sslStream = new System.Net.Security.SslStream(networkStream, true, new RemoteCertificateValidationCallback(ValidateServerCertificate), null);
                                                                state.sslStream.AuthenticateAsClient(userAccountData.ServerAddress);

                                                                if (state.sslStream.CanTimeout)
                                                                {
                                                                    state.sslStream.ReadTimeout = 4000;
                                                                    state.sslStream.WriteTimeout = 4000;
                                                                }

                                                                state.dataStream = state.sslStream;
                                                                SSLactivated = true;

                                                                topSettings.connectionMethod = lastMethodUsed;
                                                            }
                                                            catch (AuthenticationException e)
                                                            {
                                                                log.Error(string.Format("{0}: {1}", "AuthenticationException exception", e.Message), e);
                                                                state.DisconnectedReason = EnumDisconnectedReason.SSLconnectionException;
                                                                requestDummmyClose = true;
                                                                // This break leaves only the switch. The continue
                                                                // below then loops, and the next pass sees
                                                                // requestDummmyClose and ends the connection as
                                                                // DummyVideo, which reconnects without the 1 s
                                                                // pause.
                                                                break;
                                                            }
                                                            catch (Exception e)
                                                            {
                                                                log.Error(string.Format("{0}: {1}", "sslStream exception", e.InnerException?.Message), null);
                                                                state.DisconnectedReason = EnumDisconnectedReason.SSLconnectionException;
                                                                requestDummmyClose = true;
                                                                break;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // DisplayClient stays on the plain stream, and
                                                            // dataStream is still the NetworkStream.
                                                            SSLactivated = true;
                                                            topSettings.connectionMethod = lastMethodUsed;
                                                        }
                                                        didConnect = true;
                                                        // Allows 8 s between received headers in the
                                                        // encrypted phase; the socket timeouts already set
                                                        // are unchanged.
                                                        GlobalData.C_HOME_TCP_TIMEOUT = 8;

                                                        state.IdentSeen = false;
                                                        // Opens the send lock so SSLsendData and the queued
                                                        // commands can go out.
                                                        state.sendWaitHandle.Set();
                                                        state.IdentSeen = true;


                                                        state.myIdentity.IsDummyClient = !RealFirstUser;
                                                        byte[] sendbytesIndentity = Serialization.SerializeObject<IdentifyClass>(state.myIdentity);
                                                        // The identity is sent again through the normal
                                                        // queue, encrypted and framed, as the first command
                                                        // of the encrypted phase.
                                                        AddCommandForControl(sendbytesIndentity, enumNorriraStreamingTCP.Identify, state);

                                                    }
                                                    else
                                                    {
                                                        // The next pass replaces this reason with DummyVideo
                                                        // before the connection ends.
                                                        requestDummmyClose = true;
                                                        state.DisconnectedReason = EnumDisconnectedReason.UnexpectedAnswerFromServer;
                                                    }
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                        // Every plain-mode pass ends here; the encrypted send and
                                        // receive code below runs only once SSLactivated is true.
                                        continue;
                                    }





                                    CommandsToSend.Clear();
                                    // Example: the last keep-alive was queued in second 12. A pass
                                    // in second 13 queues another at once. A later pass still in
                                    // second 12 queues one only if nothing was written for over
                                    // 1000 ms.
                                    if (tmpTime.Second == offset) //Send Keep Alive max one pr second
                                    {
                                        double secs = (tmpTime - state.lastTransmissionTime).TotalMilliseconds;
                                        if (secs > 1000)
                                        {
                                            offset = tmpTime.Second;
                                            CommandsToSend.Add(checkConnectionAlive);
                                        }
                                    }
                                    else
                                    {
                                        offset = tmpTime.Second;
                                        CommandsToSend.Add(checkConnectionAlive);
                                    }


                                    // Audio channel requests go out only from the control
                                    // connection; the flag stays set until that thread sees it.
                                    if (!state.IsVideo)
                                    {
                                        if (DoChangeAudioChannel)
                                        {
                                            DoChangeAudioChannel = false;
                                            byte[] channelcmd = { topSettings.applicationSettings.ChannelNumber };

                                            AddCommandForControl(channelcmd, enumNorriraStreamingTCP.RequestAudioChannel);
                                        }
                                    }


                                    // Moves all queued frames under the lock, so callers can keep
                                    // queuing while this pass writes.
                                    lock (state.CommandsForCentral)
                                    {
                                        foreach (byte[] message in state.CommandsForCentral)
                                        {
                                            CommandsToSend.Add(message);
                                        }
                                        state.CommandsForCentral.Clear();
                                    }


                                    // Set when more than 2 audio packets are waiting; that pass
                                    // sends at once and leaves queued video for a later pass.
                                    bool SendByUDP = false;
                                    if (!state.IsVideo)
                                    {
                                        List<PacketAndStamp> encodedList;
                                        lock (sendAudioPacketList)
                                        {
                                            // Takes a snapshot and empties the shared list, so
                                            // packets added during sending wait for the next pass.
                                            encodedList = sendAudioPacketList.ToList();
                                            sendAudioPacketList.Clear();
                                        }
                                        if (encodedList.Count > 2)
                                        {
                                            SendByUDP = true;
                                        }

                                        for (int j = 0; j < encodedList.Count; j++)
                                        {

                                            bool doTCP = true;
                                            // Audio goes to the central side only for the full
                                            // client with a channel and an approved identity. Each
                                            // packet gets a UDP-style header typed Keepalive
                                            // inside a RawAVdata frame.
                                            if (RealFirstUser && CurrentOutputChannelID != 0 && state.myIdentity != null && state.myIdentity.Approved)
                                            {
                                                //Send Audio To  central UDP
                                                byte[] sendBytesUDP = Packetization.GenerateHeaderAndRawDataUDP(encodedList[j].packet, encodedList[j].ID, encodedList[j].stamp, enumNorriraStreamingUDP.Keepalive);
                                                byte[] sendbytesTCP = Packetization.GenerateHeaderAndRawDataTCP(sendBytesUDP, enumNorriraStreamingTCP.RawAVdata);

                                                CommandsToSend.Add(sendbytesTCP);
                                                doTCP = false;
                                            }

                                            {

                                                //Send Audio To UI
                                                if (ScreenShareAudioChannelID != 0)
                                                {
                                                    // Screen-share audio is forwarded only for packets
                                                    // not already sent above and only when the packet ID
                                                    // matches.
                                                    if (doTCP && encodedList[j].ID == ScreenShareAudioChannelID)
                                                    {
                                                        byte[] sendBytesUDP = Packetization.GenerateHeaderAndRawDataUDP(encodedList[j].packet, encodedList[j].ID, encodedList[j].stamp, enumNorriraStreamingUDP.Keepalive);
                                                        byte[] sendbytesTCP = Packetization.GenerateHeaderAndRawDataTCP(sendBytesUDP, enumNorriraStreamingTCP.RawAVdata);
                                                        CommandsToSend.Add(sendbytesTCP);
                                                    }
                                                }
                                            }
                                        }
                                    }


                                    if (SendByUDP && !state.IsVideo)
                                    {
                                        if (!SendCommandBufferNow(tmpReceivedDataBuffer, CommandsToSend, state))
                                        {
                                            requestDummmyClose = true;
                                        }
                                    }
                                    else
                                    {
                                        if (ControlSupportsVideo || state.IsVideo)
                                        {
                                            lock (sendVideoPacketList)
                                            {
                                                // Without a channel or approval, the waiting video
                                                // is still cleared below, so it is discarded, not
                                                // delayed.
                                                if (CurrentOutputChannelID != 0 && state.myIdentity != null && state.myIdentity.Approved)
                                                {
                                                    foreach (PacketAndStamp videopacket in sendVideoPacketList)
                                                    {
                                                        //Send Video To  central UDP
                                                        byte[] sendBytesUDP = Packetization.GenerateHeaderAndRawDataUDP(videopacket.packet, videopacket.ID, videopacket.stamp, enumNorriraStreamingUDP.VideoRawH264);
                                                        byte[] sendbytesTCP = Packetization.GenerateHeaderAndRawDataTCP(sendBytesUDP, enumNorriraStreamingTCP.RawAVdata);
                                                        CommandsToSend.Add(sendbytesTCP);

                                                        // ID 63 is counted as presentation. Every packet
                                                        // sent adds one to its counter and queues a
                                                        // AVsyncMessage carrying its ID. Feedback
                                                        // from the server decrements that counter again.
                                                        if (videopacket.ID == 63)
                                                        {
                                                            AVsyncSendCounterPresentation++;
                                                        }
                                                        else
                                                        {
                                                            AVsyncSendCounter++;
                                                        }
                                                        // The AVsyncMessage payload is one byte, the packet
                                                        // ID, framed without encryption.
                                                        CommandsToSend.Add(Packetization.GenerateHeaderAndRawDataTCP(new byte[] { videopacket.ID }, enumNorriraStreamingTCP.AVsyncMessage));
                                                    }
                                                }
                                                sendVideoPacketList.Clear();
                                            }

                                        }
                                        // A failed send marks the connection for closing on the
                                        // next pass, and the receive step below is skipped.
                                        if (!SendCommandBufferNow(tmpReceivedDataBuffer, CommandsToSend, state))
                                        {
                                            requestDummmyClose = true;
                                        }
                                    }
                                    // Each pass then blocks until exactly one message has been
                                    // read, so outgoing data is flushed about as often as frames
                                    // arrive or reads time out.
                                    if (!requestDummmyClose)
                                    {
                                        // Exceptions from these reads, such as timeouts, leave the
                                        // attempt through the outer catch and skip the shutdown
                                        // block below.
                                        if (!GetSSLdataHeader(tcpClient, state))
                                        {
                                            break;
                                        }
                                        if (!GetSSLdata(state.topic, state))
                                        {
                                            break;
                                        }
                                    }
                                }


                                //Shut down nicely
                                try
                                {
                                    // Cleared first so that ShowManageButtons turns off during
                                    // shutdown.
                                    state.IdentityValid = false;

                                    if (!state.IsVideo)
                                    {
                                        // DoDisconnect is sent only for reasons that come
                                        // from this side or from a failure. Redirects, soft
                                        // disconnects, errors and lost sockets skip it, and they
                                        // also skip the session reset below.
                                        if (state.DisconnectedReason != EnumDisconnectedReason.LocalDisconnectCommand && state.DisconnectedReason != EnumDisconnectedReason.none && state.DisconnectedReason != EnumDisconnectedReason.DisconnectAndReconnectToLocalhostPort && state.DisconnectedReason != EnumDisconnectedReason.UnexpectedAnswerFromServer && state.DisconnectedReason != EnumDisconnectedReason.TCPdisconnected)
                                        {
                                            // A forced send writes even though a reason is set;
                                            // the 500 ms pause gives the frame time to leave
                                            // before the socket closes.
                                            byte[] sendBytesCommandDisconnect = Packetization.GenerateHeaderTCP(0, enumNorriraStreamingTCP.DoDisconnect);
                                            SSLsendData(state.dataStream, sendBytesCommandDisconnect, state, true);
                                            state.dataStream.Flush();
                                            Thread.Sleep(500);

                                            // Clearing SessionId and RunVideoThread parks the
                                            // video thread. The reason becomes BoardDiscunnected,
                                            // and listeners are told before the local mic state is
                                            // reset.
                                            state.myIdentity.Approved = false;
                                            SessionId = Guid.Empty;
                                            RunVideoThread = false;

                                            state.myIdentity.initialMeetingConditions = new InitialMeetingConditions();
                                            state.myIdentity.reason = RejectedReason.BoardDiscunnected;
                                            OnRejectedReasonChange?.Invoke(state.myIdentity.reason);

                                            ConnectionStatusChanged?.Invoke();


                                            OnDisconnected?.Invoke();
                                            ResetLocalStatus();
                                        }
                                    }
                                    else
                                    {
                                        // The video connection always sends DoDisconnect, whatever
                                        // the reason, then waits 100 ms.
                                        byte[] sendBytesCommandDisconnect = Packetization.GenerateHeaderTCP(0, enumNorriraStreamingTCP.DoDisconnect);
                                        SSLsendData(state.dataStream, sendBytesCommandDisconnect, state, true);

                                        state.dataStream.Flush();
                                        Thread.Sleep(100);
                                    }
                                }
                                catch(Exception e)
                                {
                                    log.Error("Try to disconnect exception: " + e.Message,e);
                                }
                            }
                        }

                    }
                    catch (UriFormatException e)
                    {
                        log.Error("Error while closing connection, this is probably due to an invalid/non-loaded invitation file.", e);
                        // Only the control connection reports the rejected reason to listeners.
                        state.myIdentity.reason = RejectedReason.UnhandledException;

                        if (!state.IsVideo)
                            OnRejectedReasonChange?.Invoke(state.myIdentity.reason);
                    }
                    catch (Exception e)
                    {
                        log.Error("Try to finish closing connection exception: " + e.Message, e);
                    }
                    finally
                    {
                        try
                        {
                            // Waiting on sendWaitHandle for up to 1 s lets a send in progress
                            // finish before disposal; a local-server reconnect and a timeout skip
                            // the wait.
                            if (state.sslStream != null)
                            {
                                if (state.DisconnectedReason != EnumDisconnectedReason.DisconnectAndReconnectToLocalServer && state.DisconnectedReason != EnumDisconnectedReason.TimeOutConnection)
                                {
                                    state.sendWaitHandle.WaitOne(1000);
                                }
                                state.sslStream.Dispose();
                            }
                        }
                        catch(Exception e)
                        {
                            log.Error("Try to finish closing sslStream connection exception: " + e.Message,e);
                        }
                        state.sslStream = null;
                        state.dataStream = null;

                        // Any connection that carried video clears the readiness flags, so
                        // AddVideoPacket drops frames until the next approval.
                        if (state.IsVideo || ControlSupportsVideo)

                        {
                            // Make sure the board flushes out any refreshing cueues
                            VideoIsValid = false;
                            FirstOutgoingFrameSeen = false;
                            ReadyForVideo = false;
                        }
                        if (ControlSupportsVideo || !state.IsVideo)
                        {
                            //Do not go busy, until turning on video.
                            CurrentOutputChannelID = 0;
                        }
                        log.Info(string.Format("Disconnected reason: {0}. State: {1}", state.DisconnectedReason, state.myIdentity.reason), null);


                        // The 1 s pause before the next attempt is skipped for both redirect
                        // reasons and for DummyVideo.
                        if (state.DisconnectedReason != EnumDisconnectedReason.DisconnectAndReconnectToLocalServer && state.DisconnectedReason != EnumDisconnectedReason.DisconnectAndReconnectToLocalhostPort && state.DisconnectedReason != EnumDisconnectedReason.DummyVideo)
                        {
                            Thread.Sleep(1000);
                        }
                    }
                }
                catch (Exception e)
                {
                    log.Error("Connection thread general exception: " + e.Message, e);
                }
                finally
                {
                    if (!didConnect)
                    {
                        // Each attempt that never reached Continue alternates the port choice for
                        // the next one.
                        topSettings.UseAlternativePort = !topSettings.UseAlternativePort;
                    }
                    if (StopAllThreads || GlobalObjects.ForceClosing)
                    {
                        if (!state.IsVideo)
                        {
                            ConnectServerThreaderClosed?.Invoke();
                        }
                    }
                }



            }

        }

        /// <summary>
        /// Remembers the channels so the video connection can request them again after it
        /// reconnects and is approved.
        /// </summary>
        public void RequestVideoChannels(byte[] channels)
        {
            LastVideoChannel = channels;
            AddCommandForControl(LastVideoChannel, enumNorriraStreamingTCP.RequestVideoChannel);
        }

        /// <summary>
        /// Switching to level 1 from another level forces the separate video connection to
        /// reconnect; when video runs over control nothing is forced. The level is remembered for
        /// re-requests.
        /// </summary>
        public void RequestVideoQuality(byte level)
        {
            AddCommandForControl(new byte[] { level }, enumNorriraStreamingTCP.RequestVideoQuality);
            if (LastVideoQuality != level && level == 1)
            {
                if (!ControlSupportsVideo)
                {
                    videoState.ForceDisconnect = true;
                }
            }
            LastVideoQuality = level;

        }
        public void RequestKeyFrame(RequestKeyframeClass keyframe)
        {
            // Serialized request is queued on control like any other command.
            byte[] sendbytesIndentity = Serialization.SerializeObject<RequestKeyframeClass>(keyframe);
            AddCommandForControl(sendbytesIndentity, enumNorriraStreamingTCP.RequestKeyframe);
        }

        /// <summary>
        /// Writes only while the connection has no disconnect reason, unless forced; otherwise it
        /// returns true without writing. The wait handle lets one write at a time through: it waits
        /// up to 10 s and returns false on timeout. A failed write returns false. The handle is set
        /// again either way.
        /// </summary>
        bool SSLsendData(Stream clientClass, byte[] data, TCPconnecttionStateClass state, bool force = false)
        {
            if (force || state.DisconnectedReason == EnumDisconnectedReason.none)
            {
                if (state.sendWaitHandle.WaitOne(10000))
                {
                    try
                    {
                        clientClass.Write(data, 0, data.Length);
                        state.lastTransmissionTime = DateTime.Now;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                    finally
                    {
                        state.sendWaitHandle.Set();
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// Reads the 8-byte header and allows up to 10 zero-byte reads, each followed by a 100 ms
        /// sleep, about 1 s in all, before giving up. Timed-out reads throw instead of returning 0.
        /// </summary>
        bool GetSSLdataHeader(Socket tcpClient, TCPconnecttionStateClass state)
        {
            int TotalReceived = 0;
            int IddleCntr = 0;
            while (TotalReceived < state.tmpheader.Length)
            {
                int Received = state.dataStream.Read(state.tmpheader, 0, state.tmpheader.Length - TotalReceived);
                if (Received == 0)
                {
                    if (IddleCntr++ < 10)
                    {
                        Thread.Sleep(100);
                    }
                    else
                    {
                        return false;
                    }
                }
                Array.Copy(state.tmpheader, 0, state.header, TotalReceived, Received);
                TotalReceived += Received;
            }

            // Only a complete header refreshes the timeout stamp.
            state.LastPacketStamp = GlobalData.GetDateTimeNow();

            state.messageLength = BitConverter.ToInt32(state.header, 4);
            state.topic = (enumNorriraStreamingTCP)state.header[3];

            if (state.header[0] != 0xFF || state.header[1] != 0xFE || state.header[2] != 0xFD)
            {
                log.Error(string.Format("TCP illegal header found from {0}, broke the connection", tcpClient.RemoteEndPoint), null);
                return false;
            }
            // The limit is 20000 or 100000000 bytes, depending on whether a connection response
            // has been seen.
            if (state.messageLength > state.maxMessageLength)
            {
                log.Error(string.Format("TCP illegal message size from {0}, larger than {1} Kbyte", tcpClient.RemoteEndPoint, state.maxMessageLength), null);
                return false;
            }

            // An Upgrade header marks the identity WaitingForUpgrade and raises both socket
            // timeouts to 120 s for the payload that follows.
            if (state.topic == enumNorriraStreamingTCP.Upgrade)
            {
                state.myIdentity.reason = RejectedReason.WaitingForUpgrade;

                ConnectionStatusChanged?.Invoke();
                tcpClient.ReceiveTimeout = 120000;
                tcpClient.SendTimeout = 120000;
            }


            return true;
        }
        /// <summary>
        /// Reads exactly messageLength bytes into a new buffer; a zero-byte read means the peer
        /// closed, and the method returns false. Zero-length messages are dispatched with null
        /// data.
        /// </summary>
        bool GetSSLdata(enumNorriraStreamingTCP topic2, TCPconnecttionStateClass state)
        {

            if (state.messageLength > 0)
            {
                byte[] receivedData = new byte[state.messageLength];

                int TotalReceived = 0;
                while (TotalReceived < state.messageLength)
                {
                    int Received = state.dataStream.Read(receivedData, TotalReceived, state.messageLength - TotalReceived);
                    if (Received == 0)
                    {
                        return false;
                    }
                    TotalReceived += Received;
                }
                ProcessReceivedData(topic2, state, receivedData);
            }
            else
            {
                ProcessReceivedData(topic2, state);
            }
            return true;
        }



        void ProcessReceivedData(enumNorriraStreamingTCP topic2, TCPconnecttionStateClass state, byte[] data = null)
        {



            byte[] receivedData = data;
            if (receivedData != null)
            {
                // KeepAlive and RawAVdata arrive unencrypted. AVsyncMessage and
                // DoDisconnect are not decrypted either. Upgrade uses key 3; everything else
                // uses key 1.
                switch (topic2)
                {
                    case enumNorriraStreamingTCP.KeepAlive:
                    case enumNorriraStreamingTCP.RawAVdata:
                        break;
                    default:
                        if (topic2 != enumNorriraStreamingTCP.AVsyncMessage && topic2 != enumNorriraStreamingTCP.DoDisconnect && topic2 != enumNorriraStreamingTCP.Upgrade)
                            receivedData = GlobalSharedDataLib.Net.Encryption.Chart.Instance.DeCryptDecrompress(receivedData, 1);

                        break;
                }

                // This check uses state.topic; when called from GetSSLdata it equals topic2.
                if (state.topic == enumNorriraStreamingTCP.Upgrade)
                {
                    receivedData = GlobalSharedDataLib.Net.Encryption.Chart.Instance.DeCryptDecrompress(receivedData, 3);
                }

            }
            // Every control frame is reported, keep-alives and AV data included, with null data
            // for empty payloads.
            if (!state.IsVideo)
            {
                OnStreamMessageReceived?.Invoke(topic2, receivedData);
            }
            switch (topic2)
            {
                case enumNorriraStreamingTCP.HomeClientConnectionResponse:
                    // The reply replaces the whole identity. Redist details make the next pass
                    // disconnect, and the next attempt goes to the first local address.
                    state.myIdentity = Serialization.DeserializeObject<IdentifyClass>(receivedData);
                    if (state.myIdentity.RedistServerDetails?.Count > 0)
                    {
                        state.DisconnectedReason = EnumDisconnectedReason.DisconnectAndReconnectToLocalServer;
                    }
                    else
                    {
                        if (!state.IsVideo)
                        {
                            ProcessIdentify(state);
                        }
                        else
                        {
                            //Re-Request lost channel table
                            if (state.myIdentity.Approved)
                            {
                                // Resends the last channels and quality so the reconnected video
                                // path gets them again; channels still null go out as an empty
                                // payload.
                                AddCommandForControl(LastVideoChannel, enumNorriraStreamingTCP.RequestVideoChannel);
                                AddCommandForControl(new byte[] { LastVideoQuality }, enumNorriraStreamingTCP.RequestVideoQuality);
                            }
                        }
                        // A DisplayClient gets video readiness at once and skips the HasJoined
                        // check below.
                        if (state.myIdentity.DeviceApp == ClientDeviceApp.DisplayClient)
                        {
                            //Allow direct Video
                                ReadyForVideo = true;
                                FirstOutgoingFrameSeen = true;
                            return;
                        }

                        if (ControlSupportsVideo || state.IsVideo)
                        {
                            // ReadyForVideo follows HasJoined on every response, so a response
                            // without it turns video sending off.
                            ReadyForVideo = state.myIdentity.HasJoined;
                            if (ReadyForVideo)
                            {
                                OnDedicatedVideoConnected?.Invoke();
                            }
                        }
                    }
                    break;

                case enumNorriraStreamingTCP.TCPIPtunnel:
                    {
                        // no filtering required, as server only re-publishes tunnel-messages between different clients
                        if (!state.IsVideo)
                        {
                            try
                            {
                                tunnelEvent?.Invoke(receivedData);
                            }
                            catch
                            {
                            }
                        }
                    }
                    break;


                case enumNorriraStreamingTCP.BoschSWSMD:
                    if (!state.IsVideo)
                    {
                        ProcessBoschMessages(receivedData, state);
                    }
                    break;

                // On a connection that carries video, a feedback byte of 63 lowers the
                // presentation counter; anything else, or an empty payload, lowers the normal one.
                // Both are clamped at 0. Example: counter 2 and three acknowledgements give 1, 0,
                // 0.
                case enumNorriraStreamingTCP.AVsyncMessage:
                    {
                        if (!ControlSupportsVideo && !state.IsVideo)
                        {
                            break;
                        }

                        lock (sendVideoPacketList)
                        {
                            if (receivedData.Length == 0 || receivedData[0] != 63)
                            {
                                AVsyncSendCounter--;
                            }
                            else
                            {
                                AVsyncSendCounterPresentation--;
                            }
                            if (AVsyncSendCounter < 0)
                            {
                                AVsyncSendCounter = 0;
                            }
                            if (AVsyncSendCounterPresentation < 0)
                            {
                                AVsyncSendCounterPresentation = 0;
                            }
                        }
                    }
                    break;
                case enumNorriraStreamingTCP.RawAVdata:
                    {
                        // Only the full client processes AV frames; DebugAmountOfBytesReceived
                        // counts them only on that path.
                        if (!RealFirstUser)
                        {
                            //Not relevant for UI to be aware of, from the board.
                            break;
                        }
                        ProcessReceivedAVdata(receivedData, state.IsVideo);
                        DebugAmountOfBytesReceived += receivedData.Length;
                    }
                    break;
                case enumNorriraStreamingTCP.DoDisconnect:
                    {
                        // Server-initiated disconnect. The connection ends on its next pass as
                        // DummyVideo, and meeting data and approval are wiped. Only the control
                        // connection clears SessionId and notifies, which also parks the video
                        // connection.
                        state.ForceDisconnect = true;
                        ResetLocalStatus();


                        state.myIdentity.initialMeetingConditions = new InitialMeetingConditions();

                        state.myIdentity.Approved = false;
                        state.myIdentity.reason = RejectedReason.BoardDiscunnected;
                        if (!state.IsVideo)
                        {
                            SessionId = Guid.Empty;
                            OnRejectedReasonChange?.Invoke(state.myIdentity.reason);
                            OnDisconnected?.Invoke();
                        }
                    }
                    break;

                case enumNorriraStreamingTCP.Upgrade:
                    break;
                case enumNorriraStreamingTCP.RequestVideoChannel:
                    break;
                case enumNorriraStreamingTCP.RequestAudioChannel:
                    break;
                case enumNorriraStreamingTCP.RequestVideoQuality:
                    break;
                case enumNorriraStreamingTCP.RequestKeyframe:
                    break;
                case enumNorriraStreamingTCP.RequestMike:
                    break;
                case enumNorriraStreamingTCP.JoinMeeting:
                    break;
                case enumNorriraStreamingTCP.Upgradeable:
                    break;
                case enumNorriraStreamingTCP.Voted:
                    break;
                case enumNorriraStreamingTCP.RemotePresent:
                    break;
                case enumNorriraStreamingTCP.RemoteAudio:
                    break;
                case enumNorriraStreamingTCP.OneToOneCall:
                    break;
                case enumNorriraStreamingTCP.InitiateWebRTCallReceived:
                    break;
                case enumNorriraStreamingTCP.ShowhandToggle:
                    break;
                case enumNorriraStreamingTCP.ApproveDelegateFromWaitingList:
                    break;
                case enumNorriraStreamingTCP.RequestScreenSharing:
                    break;
                case enumNorriraStreamingTCP.ControlClientTunnel:
                    break;
                case enumNorriraStreamingTCP.RemoteTunnelLanMessage:
                    break;
            }
        }

        public void JoinMeeting()
        {
            // Empty payload; the connection response with HasJoined later reports the result.
            AddCommandForControl(new byte[0], enumNorriraStreamingTCP.JoinMeeting);
        }
        public void LeaveMeeting()
        {
            // Clears the session and notifies first, then queues DoDisconnect on both connections.
            // The 300 ms sleep gives live send passes time to write it before both are forced to
            // reconnect. A parked video connection drops its queued frame when it next connects.
            SessionId = Guid.Empty;
            OnDisconnected?.Invoke();

            AddCommandForControl(new byte[0], enumNorriraStreamingTCP.DoDisconnect, controlState);
            AddCommandForControl(new byte[0], enumNorriraStreamingTCP.DoDisconnect, videoState);


            Thread.Sleep(300);

            controlState.ForceDisconnect = true;
            videoState.ForceDisconnect = true;

        }
        public void ToggleMic()
        {
            // Empty payload; the server decides the mic state, reported back through seat
            // messages.
            AddCommandForControl(new byte[0], enumNorriraStreamingTCP.RequestMike);

        }
        public void UpdateOneToOneCall(OneToOneCallClass oneToOneCallClass)
        {
            byte[] sendbytesIndentity = Serialization.SerializeObject<OneToOneCallClass>(oneToOneCallClass);
            AddCommandForControl(sendbytesIndentity, enumNorriraStreamingTCP.OneToOneCall);
        }
        public void ToggleRaiseHand()
        {
            AddCommandForControl(new byte[0], enumNorriraStreamingTCP.ShowhandToggle);
        }
        public void ApproveDelegate(Guid Id)
        {
            AddCommandForControl(Id.ToByteArray(), enumNorriraStreamingTCP.ApproveDelegateFromWaitingList);
        }
        public void SendDelegateToWaitingRoom(Guid Id)
        {
            AddCommandForControl(Id.ToByteArray(), enumNorriraStreamingTCP.SendDelegateToWaitingList);
        }
        public void ToggleScreenShare()
        {
            // Sends the whole serialized control identity as the request payload.
            byte[] byteArray = Serialization.SerializeObject<IdentifyClass>(controlState.myIdentity);
            AddCommandForControl(byteArray, enumNorriraStreamingTCP.RequestScreenSharing);
        }
        /// <summary>
        /// While sharing, the send loop forwards audio packets whose ID is 244; switching off stops
        /// that forwarding.
        /// </summary>
        public void SetScreenShareState(bool status)
        {
            if (status)
            {
                ScreenShareAudioChannelID = 244;
            }
            else
            {
                ScreenShareAudioChannelID = 0;
            }
            byte[] byteArray = Serialization.SerializeObject<bool>(status);
            AddCommandForControl(byteArray, enumNorriraStreamingTCP.TransferPresentationAudioToClient);
        }
        public void SendStatistics(string jsonStatistics)
        {
            // The JSON text is serialized again as a string object before queuing.
            byte[] byteArray = Serialization.SerializeObject<string>(jsonStatistics);
            AddCommandForControl(byteArray, enumNorriraStreamingTCP.UpdateStatistics);
        }

        /// <summary>
        /// Acts only for the control connection. An approved Voting reply only notifies and chooses
        /// the video route. Any other reply either updates join, mic, channel and session state
        /// when approved, or resets the local mic state when not, and then notifies.
        /// </summary>
        void ProcessIdentify(TCPconnecttionStateClass state)
        {

            if (!state.IsVideo)
            {
                state.IdentityValid = true;

                if (state.myIdentity.Approved && state.myIdentity.reason == RejectedReason.Voting)
                {
                    ProcessMe(state.myIdentity.participant);

                    OnRejectedReasonChange?.Invoke(state.myIdentity.reason);
                    ConnectionStatusChanged?.Invoke();

                    // Servers at or above C_VersionSupportDualConnectionConnect get the separate
                    // video connection unless video already runs over control; older servers
                    // switch video onto control for good.
                    if (!ControlSupportsVideo && state.myIdentity.VersionEasyConfConnect >= GlobalData.C_VersionSupportDualConnectionConnect)
                    {
                        RunVideoThread = true;
                    }
                    else
                    {
                        RunVideoThread = false;
                        ControlSupportsVideo = true;
                    }
                }
                else
                {
                    if (state.myIdentity.Approved)
                    {
                        // Marks the time of approval; connectionTime is otherwise set only at
                        // connect.
                        state.connectionTime = DateTime.Now;

                        // The same video-route choice as in the Voting branch, made only once this
                        // client has joined.
                        if (state.myIdentity.HasJoined)
                        {
                            if (!ControlSupportsVideo && state.myIdentity.VersionEasyConfConnect >= GlobalData.C_VersionSupportDualConnectionConnect)
                            {
                                RunVideoThread = true;
                            }
                            else
                            {
                                RunVideoThread = false;
                                ControlSupportsVideo = true;
                            }
                        }
                        if (state.myIdentity.participant.ParticipantData.Present)
                        {
                            LastActive = false;
                            // Recomputed from activeSeats by matching this system's guid. Each
                            // change runs the LastActive setter, which may queue a
                            // RequestAudioChannel.
                            foreach (var seat in state.myIdentity.initialMeetingConditions.activeSeats)
                            {
                                if (seat.Seat.guid == state.myIdentity.SystemGuid)
                                {
                                    LastActive = seat.Seat.SeatData.MicrophoneActive;
                                }
                            }
                            // Non-primary clients join automatically when present but not yet
                            // joined, after a 200 ms pause.
                            if (!RealFirstUser)
                            {
                                if (!state.myIdentity.HasJoined)
                                {
                                    Thread.Sleep(200);
                                    AddCommandForControl(new byte[0], enumNorriraStreamingTCP.JoinMeeting);
                                }
                            }
                        }
                        else
                        {

                            if (!state.myIdentity.participant.ParticipantData.InWaitingQueue)
                            {

                                // The full client joins only with InstantJoin. With InstantMic it
                                // also requests the mic, unless an active seat already carries
                                // this participant's seat system guid.
                                if (RealFirstUser)
                                {
                                    bool InstantJoin = topSettings.InstantJoin;
                                    bool InstantMic = topSettings.InstantMic;
                                    if (InstantJoin)
                                    {
                                        AddCommandForControl(new byte[0], enumNorriraStreamingTCP.JoinMeeting);

                                        if (InstantMic)
                                        {
                                            bool alreadyActive = false;
                                            foreach (var seat in state.myIdentity.initialMeetingConditions.activeSeats)
                                            {
                                                if (seat.Seat.guid == state.myIdentity.participant.Seat.SystemGuid)
                                                {
                                                    alreadyActive = true;
                                                }
                                            }
                                            if (!alreadyActive)
                                            {
                                                AddCommandForControl(new byte[0], enumNorriraStreamingTCP.RequestMike);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Non-primary clients that are neither present nor waiting
                                    // join after a 200 ms pause.
                                    Thread.Sleep(200);
                                    AddCommandForControl(new byte[0], enumNorriraStreamingTCP.JoinMeeting);
                                }
                            }

                        }
                        // DoChangeAudioChannel makes the next encrypted pass send the stored
                        // channel again.
                        ProcessMe(state.myIdentity.participant);
                        CalculateAmountOfRemoteParticipants(state);
                        DoChangeAudioChannel = true;



                        // A new session id while one was already known makes the full client
                        // report a disconnect and reconnect; the new id is stored either way.
                        if (SessionId != Guid.Empty && SessionId != state.myIdentity.SessionID && RealFirstUser)
                        {
                            OnDisconnected?.Invoke();
                            state.ForceDisconnect = true;
                        }
                        SessionId = state.myIdentity.SessionID;
                    }
                    else
                    {
                        // An unapproved reply only resets the local mic state before notifying.
                        ResetLocalStatus();
                    }
                    OnRejectedReasonChange?.Invoke(state.myIdentity.reason);
                    ConnectionStatusChanged?.Invoke();
                }
            }
        }


        /// <summary>
        /// UDP-style header: byte 0 is the ID, byte 1 the type, bytes 5 and 6 a ushort timestamp,
        /// and the payload starts at HeaderLengthUDP. Keepalive-typed packets carry audio and are
        /// decrypted and raised on the control connection. Video types go to AddVideoReceivePacket
        /// when this connection carries video. All exceptions are swallowed.
        /// </summary>
        void ProcessReceivedAVdata(byte[] receivedData, bool IsVideo)
        {
            try
            {
                if (receivedData.Length >= Packetization.HeaderLengthUDP)
                {
                    enumNorriraStreamingUDP type = (enumNorriraStreamingUDP)receivedData[1];

                    ushort TimeStampOfPAcket = BitConverter.ToUInt16(receivedData, 5);
                    byte ID = receivedData[0];

                    // AudioRawOpusMono44800 packets pass this check but match neither branch
                    // below, so nothing is raised for them.
                    if (type == enumNorriraStreamingUDP.AudioRawOpusMono44800 || type == enumNorriraStreamingUDP.VideoRawH264 || type == enumNorriraStreamingUDP.VideoRawH264LQ || type == enumNorriraStreamingUDP.Keepalive)
                    {
                        byte[] receivedDataBuffer2 = new byte[receivedData.Length - Packetization.HeaderLengthUDP];
                        Array.Copy(receivedData, Packetization.HeaderLengthUDP, receivedDataBuffer2, 0, receivedData.Length - Packetization.HeaderLengthUDP);

                        if (type == enumNorriraStreamingUDP.Keepalive)
                        {
                            if (IsVideo)
                            {
                                //Just forward to control-connection
                            }
                            else
                            {
                                try
                                {
                                    if (RealFirstUser)
                                    {
                                        // Empty payloads are skipped; audio is decrypted with key
                                        // 0 before being raised.
                                        if (receivedData.Length - Packetization.HeaderLengthUDP > 0)
                                        {
                                            receivedDataBuffer2 = GlobalSharedDataLib.Net.Encryption.Chart.Instance.DeCrypt(receivedDataBuffer2, 0, -1);
                                            OnAudioPacketReceived?.Invoke(new PacketAndStamp(receivedDataBuffer2, TimeStampOfPAcket, ID, enumNorriraStreamingUDP.AudioRawOpusMono44800));
                                            DEBUGaudioPacketsReceived++;
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                        else if (type == enumNorriraStreamingUDP.VideoRawH264 || type == enumNorriraStreamingUDP.VideoRawH264LQ)
                        {
                            if (ControlSupportsVideo || IsVideo)
                            {
                                try
                                {
                                    if (RealFirstUser)
                                    {
                                        if (receivedData.Length - Packetization.HeaderLengthUDP > 0)
                                        {
                                            AddVideoReceivePacket(receivedData, TimeStampOfPAcket, ID, type);
                                            DEBUGvideoPacketsReceived++;
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Writes the frames in order and stops at the first failed write, or once a disconnect
        /// reason is set, returning false. The unsent rest is discarded when the next pass clears
        /// the list.
        /// </summary>
        bool SendCommandBufferNow(byte[] tmpReceivedDataBuffer, List<byte[]> CommandsToSend, TCPconnecttionStateClass state)
        {
            if (CommandsToSend.Count > 0)
            {
                for (int i = 0; i < CommandsToSend.Count; i++)
                {

                    if (!SSLsendData(state.dataStream, CommandsToSend[i], state))
                    {
                        return false;
                    }
                    if (state.DisconnectedReason != EnumDisconnectedReason.none)
                    {
                        return false;
                    }
                }
                CommandsToSend.Clear();
            }
            return true;
        }



        /// <summary>
        /// Setting LastActive to false can queue a RequestAudioChannel through its setter.
        /// </summary>
        void ResetLocalStatus()
        {
            LastActive = false;
        }


        void ProcessVotingActivity(GalmeTo.VotingActivity votingActivity)
        {

            // Replaces the stored activity on controlState, whatever its state was.
            controlState.myIdentity.initialMeetingConditions.votingActivity = votingActivity;
        }


        /// <summary>
        /// Keeps activeSeats limited to seats with an active mic. A known seat is removed when its
        /// mic goes off, and an unknown one is added when its mic is on. Other changes to a known
        /// seat leave the stored entry as it was.
        /// </summary>
        void ProcessSeatActivity(GalmeTo.SeatActivity seatActivity)
        {
            if (seatActivity.Seat.guid == controlState.myIdentity.SystemGuid)
            {
                LastActive = seatActivity.Seat.SeatData.MicrophoneActive;
            }

            if (controlState.myIdentity.initialMeetingConditions != null)
            {
                GalmeTo.SeatActivity seat = controlState.myIdentity.initialMeetingConditions.activeSeats.FirstOrDefault(s => s.Seat.guid == seatActivity.Seat.guid);
                if (seat != null)
                {
                    if (!seatActivity.Seat.SeatData.MicrophoneActive)
                    {
                        controlState.myIdentity.initialMeetingConditions.activeSeats.Remove(seat);
                    }
                }
                else
                {
                    if (seatActivity.Seat.SeatData.MicrophoneActive)
                    {
                        controlState.myIdentity.initialMeetingConditions.activeSeats.Add(seatActivity);
                    }
                }
            }
        }

        bool _lastActive = false;
        /// <summary>
        /// Acts only on a change. With AutoListenToFloorWhenSpeaking, becoming active requests
        /// channel 0 and becoming inactive restores the stored channel; both requests are queued on
        /// control.
        /// </summary>
        public bool LastActive
        {
            get => _lastActive;
            set
            {
                if (_lastActive != value)
                {
                    _lastActive = value;
                    ActiveStatusUpdated?.Invoke(value);
                    if (topSettings.AutoListenToFloorWhenSpeaking)
                    {
                        if (value)
                        {
                            byte[] channelcmd = { 0 };
                            AddCommandForControl(channelcmd, enumNorriraStreamingTCP.RequestAudioChannel);
                        }
                        else
                        {
                            byte[] channelcmd = { topSettings.applicationSettings.ChannelNumber };
                            AddCommandForControl(channelcmd, enumNorriraStreamingTCP.RequestAudioChannel);
                        }
                    }


                }
            }
        }

        public event Action<bool> ActiveStatusUpdated;
        public void SendCastedVote(GalmeTo.VotingActivity vote)
        {
            // Goes through the topic header path, not a dedicated frame type.
            byte[] sendbytesIndentity = Serialization.SerializeObject<GalmeTo.VotingActivity>(vote);
            AddBoschToQueue(GalmeTo.EnumTopic.Voting, sendbytesIndentity);
        }

        /// <summary>
        /// Builds the identity for the plain handshake: RemoteAudio type, account and system ids,
        /// the current SessionId, version fields from settings and a fixed VersionEasyConfConnect.
        /// The caller adjusts type and flags afterwards. The meeting owner's system guid is set to
        /// the host room guid.
        /// </summary>
        IdentifyClass CreateIdentifyObject(Guid RemoteID, Guid HostRoomGuid, Guid sessionID, Guid SytemGuid, string SystemName, byte[] Requestedchannels = null)
        {

            IdentifyClass tmpObject = new IdentifyClass();

            tmpObject.identityType = IdentityType.RemoteAudio;
            tmpObject.Name = "";
            tmpObject.ID = RemoteID;
            tmpObject.SessionID = sessionID;

            tmpObject.RequestedReceiveChannels = Requestedchannels;

            tmpObject.SystemGuid = SytemGuid;
            tmpObject.SystemName = SystemName;
            tmpObject.HostRoomGuid = HostRoomGuid;

            tmpObject.VersionUpper = topSettings.VersionUpper;
            tmpObject.VersionLower = topSettings.VersionLower;
            tmpObject.VersionBuild = topSettings.VersionBuild;

            // This specifies a unique number that refers to the full version which is at least the version that introduces dual connections
            tmpObject.VersionEasyConfConnect = 110000016;
            if (Requestedchannels != null)
            {
                tmpObject.RequestedReceiveChannels = Requestedchannels;
            }
            tmpObject.MeetingOwnerDetails.SystemGuid = HostRoomGuid;

            return tmpObject;

        }

        /// <summary>
        /// Strips the header, decrypts with key 0 and raises OnVideoPacketReceived; exceptions are
        /// logged and not rethrown.
        /// </summary>
        void AddVideoReceivePacket(byte[] receivedData, ushort TimeStampOfPAcket, byte ID, enumNorriraStreamingUDP topic)
        {
            try
            {
                byte[] receivedDataBuffer2 = new byte[receivedData.Length - Packetization.HeaderLengthUDP];
                Array.Copy(receivedData, Packetization.HeaderLengthUDP, receivedDataBuffer2, 0, receivedData.Length - Packetization.HeaderLengthUDP);
                receivedDataBuffer2 = GlobalSharedDataLib.Net.Encryption.Chart.Instance.DeCrypt(receivedDataBuffer2, 0, -1);
                PacketAndStamp packetAndStamp = new PacketAndStamp(receivedDataBuffer2, TimeStampOfPAcket, ID, topic);

                OnVideoPacketReceived?.Invoke(packetAndStamp);
            }
            catch (Exception e)
            {
                log.Error("AddVideoReceivePacket exception: " + e.Message,e);
            }

        }

        /// <summary>
        /// Reads true only when both the stored flag and ReadyForVideo are set, so setting it true
        /// has no visible effect until ReadyForVideo follows.
        /// </summary>
        public bool VideoIsValid
        {
            get => _VideoIsValid && ReadyForVideo;
            set
            {
                _VideoIsValid = value;

            }
        }

        /// <summary>
        /// Consumed by the control loop's next encrypted pass, and set again after each approved
        /// control identity.
        /// </summary>
        public bool DoChangeAudioChannel;


        /// <summary>
        /// Encrypts the caller's packet in place with key 0 and queues it, keeping the newest 100;
        /// the control loop drains the list on each pass.
        /// </summary>
        public void AddAudioPacket(PacketAndStamp Encodedaudio)
        {
            lock (sendAudioPacketList)
            {
                Encodedaudio.packet = GlobalSharedDataLib.Net.Encryption.Chart.Instance.Encrypt(Encodedaudio.packet, 0);
                sendAudioPacketList.Add(Encodedaudio);
                while (sendAudioPacketList.Count > 100)
                {
                    sendAudioPacketList.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Public list; the list itself is the lock, which also guards the AV sync counters.
        /// </summary>
        public List<PacketAndStamp> sendVideoPacketList = new List<PacketAndStamp>();

        List<PacketAndStamp> sendAudioPacketList = new List<PacketAndStamp>();

        /// <summary>
        /// Count video packets sent but not yet acknowledged by AVsyncMessage feedback, split by
        /// the presentation ID 63; reset on each video connect.
        /// </summary>
        public int AVsyncSendCounter;
        public int AVsyncSendCounterPresentation;

        public byte AudioChannelNumber = 0;
        /// <summary>
        /// Null until RequestVideoChannels runs; a re-request before then sends an empty payload.
        /// </summary>
        byte[] LastVideoChannel = null;
        /// <summary>
        /// Last requested quality; compared in RequestVideoQuality and resent after a video
        /// reconnect.
        /// </summary>
        internal byte LastVideoQuality = 0;

        bool OnceStartMVIclient = false;
        /// <summary>
        /// Drops packets while ReadyForVideo is false. Otherwise it encrypts the packet in place
        /// with key 0, queues it under the 100-packet cap and adds the encrypted length to
        /// EncodedBytesCnt.
        /// </summary>
        public void AddVideoPacket(PacketAndStamp EncodedVideo)
        {
            if (ReadyForVideo)
            {
                lock (sendVideoPacketList)
                {
                    EncodedVideo.packet = GlobalSharedDataLib.Net.Encryption.Chart.Instance.Encrypt(EncodedVideo.packet, 0);
                    sendVideoPacketList.Add(EncodedVideo);
                    while (sendVideoPacketList.Count > 100)
                    {
                        sendVideoPacketList.RemoveAt(0);
                    }

                    EncodedBytesCnt += EncodedVideo.packet.Length;


                }
            }
        }
        public void SendDeviceStatus(ConnectClientDeviceStatus status)
        {
            // The server receives a one-element list.
            List<ConnectClientDeviceStatus> clientDeviceStatusList = new List<ConnectClientDeviceStatus>() { status };
            byte[] byteArray = Serialization.SerializeObject<List<ConnectClientDeviceStatus>>(clientDeviceStatusList);
            AddCommandForControl(byteArray, enumNorriraStreamingTCP.ConnectClientDeviceStatus);
        }

        /// <summary>
        /// Grows with every queued video packet, packets later dropped by the cap included; nothing
        /// here resets it.
        /// </summary>
        public int EncodedBytesCnt = 0;

    }
}
