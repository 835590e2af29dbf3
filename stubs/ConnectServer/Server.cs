// Stand-in for the connect server: a small working replacement that serves one meeting to the
// client library on 127.0.0.1. It computes every reply from what the clients send.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using GalmeTo;
using GlobalSharedDataLib.GalmeTo.Models;
using GlobalSharedDataLib.GalmeTo.Models.Enums;
using GlobalSharedDataLib.Net.Utilities;

namespace ConnectServer
{
    public class Server : IDisposable
    {
        /// <summary>
        /// The version this server reports: the client library's own.
        /// </summary>
        public const int Version = 110000016;

        public readonly MeetingFile Meeting;
        public readonly X509Certificate2 Certificate;
        public readonly List<Attendee> Attendees;
        public Action<string> Log = _ => { };

        /// <summary>
        /// Set to hand clients over to another server (its address, port and certificate thumbprint).
        /// </summary>
        public RedistDetailClass HandOver;

        /// <summary>
        /// Set to send display clients on to another local port.
        /// </summary>
        public int RedirectDisplayClientsTo;

        private readonly TcpListener listener;
        private readonly List<Link> links = new List<Link>();
        private readonly object sync = new object();
        private readonly List<Attendee> requests = new List<Attendee>();
        private readonly List<Attendee> speakers = new List<Attendee>();
        private readonly List<Attendee> raisedHands = new List<Attendee>();
        private readonly Dictionary<Attendee, int> ballots = new Dictionary<Attendee, int>();
        private SessionActivity agenda;
        private VotingActivity vote;
        private Attendee sharer;
        private volatile bool stopped;

        public Server(MeetingFile meeting, int port)
        {
            Meeting = meeting;
            Attendees = meeting.Invitations.Select(i => new Attendee(i)).ToList();
            using (RSA key = RSA.Create(2048))
            {
                var request = new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                using (X509Certificate2 made = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1)))
                {
                    Certificate = X509CertificateLoader.LoadPkcs12(made.Export(X509ContentType.Pfx), null);
                }
            }
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
            new Thread(KeepAliveLoop) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public string Invitation(Attendee attendee)
        {
            return new HomeUserAccountData { ServerAddress = "127.0.0.1", ServerPort = Port, HostRoomGuid = Meeting.HostRoomGuid, RemoteAuthenticationID = attendee.Invitation.RemoteAuthenticationID }.ToHASH();
        }

        public void Dispose()
        {
            stopped = true;
            listener.Stop();
            lock (sync)
            {
                links.ForEach(l => l.Close());
            }
        }

        private void AcceptLoop()
        {
            while (!stopped)
            {
                try
                {
                    Socket socket = listener.AcceptSocket();
                    new Thread(() => Serve(new Link(socket))) { IsBackground = true }.Start();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Keep-alives pace the client's send loop and keep its links inside their timeouts.
        /// </summary>
        private void KeepAliveLoop()
        {
            while (!stopped)
            {
                Thread.Sleep(200);
                Link[] ready;
                lock (sync)
                {
                    ready = links.Where(l => l.Ready).ToArray();
                }
                foreach (Link link in ready)
                {
                    link.Send(enumNorriraStreamingTCP.KeepAlive);
                }
            }
        }

        private void Serve(Link link)
        {
            try
            {
                // Plain handshake: hello, the client's identity, Continue (or a redirect), then TLS.
                if (link.Read() is not { topic: enumNorriraStreamingTCP.KeepAlive })
                    return;
                link.Send(enumNorriraStreamingTCP.KeepAlive);
                if (link.Read() is not { topic: enumNorriraStreamingTCP.Identify } hello)
                    return;
                IdentifyClass identity = Serialization.DeserializeObject<IdentifyClass>(hello.payload);
                bool display = identity.DeviceApp == ClientDeviceApp.DisplayClient;
                var answer = new IdentifyClass { reason = RejectedReason.Continue };
                if (display && RedirectDisplayClientsTo > 0)
                {
                    answer = new IdentifyClass { reason = RejectedReason.RedirectConnection, ServerAddress = "127.0.0.1", ServerPort = RedirectDisplayClientsTo };
                }
                link.Send(enumNorriraStreamingTCP.HomeClientConnectionResponse, Serialization.SerializeObject<IdentifyClass>(answer));
                if (answer.reason != RejectedReason.Continue)
                {
                    // The client closes the link itself before it reconnects.
                    while (link.Read() != null)
                    {
                    }
                    return;
                }
                if (!display)
                {
                    var tls = new SslStream(link.Stream, false);
                    tls.AuthenticateAsServer(Certificate);
                    link.Stream = tls;
                }
                lock (sync)
                {
                    link.Ready = true;
                    links.Add(link);
                }
                while (!stopped && link.Read() is { } frame)
                {
                    lock (sync)
                    {
                        Handle(link, frame.topic, frame.payload);
                    }
                }
            }
            catch (Exception e)
            {
                Log("link closed: " + e.Message);
            }
            finally
            {
                link.Close();
                lock (sync)
                {
                    links.Remove(link);
                    Closed(link);
                }
            }
        }

        private void Handle(Link link, enumNorriraStreamingTCP topic, byte[] payload)
        {
            Attendee a = link.Attendee;
            if (topic == enumNorriraStreamingTCP.Identify)
            {
                Identified(link, Serialization.DeserializeObject<IdentifyClass>(payload));
                return;
            }
            if (a == null)
                return;
            switch (topic)
            {
                case enumNorriraStreamingTCP.JoinMeeting:
                    Join(a);
                    break;
                case enumNorriraStreamingTCP.DoDisconnect:
                    if (!link.IsVideo)
                        Leave(a);
                    break;
                case enumNorriraStreamingTCP.RequestMike:
                    Microphone(a);
                    break;
                case enumNorriraStreamingTCP.ShowhandToggle:
                    if (!raisedHands.Remove(a))
                        raisedHands.Add(a);
                    SendHands();
                    break;
                case enumNorriraStreamingTCP.BoschMessageToCentral:
                    if (BitConverter.ToInt32(payload, 0) == (int)EnumTopic.Voting)
                        Cast(a, Serialization.DeserializeObject<VotingActivity>(payload[8..]));
                    break;
                case enumNorriraStreamingTCP.ApproveDelegateFromWaitingList:
                case enumNorriraStreamingTCP.SendDelegateToWaitingList:
                    MoveWaiting(a, new Guid(payload), topic == enumNorriraStreamingTCP.SendDelegateToWaitingList);
                    break;
                case enumNorriraStreamingTCP.RequestScreenSharing:
                    ScreenShare(a);
                    break;
                case enumNorriraStreamingTCP.TransferPresentationAudioToClient:
                    a.SharingAudio = Serialization.DeserializeObject<bool>(payload);
                    Log($"{a.Name} presentation audio: {a.SharingAudio}");
                    break;
                case enumNorriraStreamingTCP.RequestAudioChannel:
                    a.AudioChannel = payload[0];
                    break;
                case enumNorriraStreamingTCP.RequestVideoChannel:
                    RequestVideo(a, payload);
                    break;
                case enumNorriraStreamingTCP.RequestVideoQuality:
                    a.Quality = (VideoQuality)payload[0];
                    break;
                case enumNorriraStreamingTCP.RequestKeyframe:
                    var keyframe = Serialization.DeserializeObject<RequestKeyframeClass>(payload);
                    foreach (Attendee sender in Attendees.Where(s => keyframe.streamnumbers.Concat(keyframe.streamnumbersLQ).Contains(s.Channel)))
                        sender.Control?.Send(enumNorriraStreamingTCP.RequestKeyframe);
                    break;
                case enumNorriraStreamingTCP.RawAVdata:
                    Media(link, payload);
                    break;
                case enumNorriraStreamingTCP.ConnectClientDeviceStatus:
                    a.DeviceStatus = Serialization.DeserializeObject<List<ConnectClientDeviceStatus>>(payload).FirstOrDefault();
                    byte[] statuses = Serialization.SerializeObject<List<ConnectClientDeviceStatus>>(Attendees.Where(s => s.DeviceStatus != null).Select(s => s.DeviceStatus).ToList());
                    foreach (Attendee other in Online())
                        other.Control.Send(enumNorriraStreamingTCP.ConnectClientDeviceStatus, statuses);
                    break;
                case enumNorriraStreamingTCP.TellUIdetails:
                case enumNorriraStreamingTCP.ControlClientTunnel:
                case enumNorriraStreamingTCP.TCPIPtunnel:
                    foreach (Attendee other in Online().Where(o => o != a))
                        other.Control.Send(topic, payload);
                    break;
                case enumNorriraStreamingTCP.OneToOneCall:
                    var call = Serialization.DeserializeObject<OneToOneCallClass>(payload);
                    if (a.Call != null && a.Call.state != ConnectionState.Closing)
                    {
                        a.Call.SourceMicActive = call.SourceMicActive;
                        a.Call.state = ConnectionState.Active;
                        link.Send(enumNorriraStreamingTCP.OneToOneCall, Serialization.SerializeObject<OneToOneCallClass>(a.Call));
                    }
                    break;
                case enumNorriraStreamingTCP.UpdateStatistics:
                    a.Statistics = Serialization.DeserializeObject<string>(payload);
                    break;
            }
        }

        private IEnumerable<Attendee> Online()
        {
            return Attendees.Where(a => a.Control != null);
        }

        private void Identified(Link link, IdentifyClass identity)
        {
            // With a hand-over set, the video link's identity gets the same answer as the control link's.
            if (identity.identityType == IdentityType.VideoOnly && HandOver == null)
            {
                Attendee owner = Attendees.FirstOrDefault(a => a.Control != null && a.SessionID == identity.SessionID);
                if (owner == null)
                {
                    link.Send(enumNorriraStreamingTCP.HomeClientConnectionResponse, Serialization.SerializeObject<IdentifyClass>(new IdentifyClass { reason = RejectedReason.NotPartOfMeeting }));
                    return;
                }
                link.IsVideo = true;
                link.Attendee = owner;
                owner.Video = link;
                link.Send(enumNorriraStreamingTCP.HomeClientConnectionResponse, Serialization.SerializeObject<IdentifyClass>(Identity(owner)));
                return;
            }
            Attendee a = Attendees.FirstOrDefault(x => x.Invitation.RemoteAuthenticationID == identity.ID);
            RejectedReason refusal = identity.HostRoomGuid != Meeting.HostRoomGuid ? RejectedReason.MatchingRoomNotFound : a == null ? RejectedReason.NotPartOfMeeting : RejectedReason.none;
            if (refusal != RejectedReason.none)
            {
                Log($"refused {identity.ID}: {refusal}");
                link.Send(enumNorriraStreamingTCP.HomeClientConnectionResponse, Serialization.SerializeObject<IdentifyClass>(new IdentifyClass { reason = refusal }));
                return;
            }
            if (HandOver != null)
            {
                // The client sends this identity again to the server it is handed over to.
                identity.RedistServerDetails = new List<RedistDetailClass> { HandOver };
                link.Send(enumNorriraStreamingTCP.HomeClientConnectionResponse, Serialization.SerializeObject<IdentifyClass>(identity));
                Log($"handed over: {a.Name}");
                return;
            }
            if (a.Control != null && a.Control != link)
            {
                a.Control.Close();
            }
            link.Attendee = a;
            a.Control = link;
            a.SystemGuid = identity.SystemGuid;
            a.DeviceApp = identity.DeviceApp;
            a.SessionID = identity.SessionID != Guid.Empty ? identity.SessionID : Guid.NewGuid();
            a.Participant.Seat.guid = a.Participant.Seat.SystemGuid = identity.SystemGuid;
            Log($"connected: {a.Name}");
            SendIdentity(a);
        }

        private IdentifyClass Identity(Attendee a, RejectedReason reason = RejectedReason.none)
        {
            var identity = new IdentifyClass
            {
                Approved = true,
                reason = reason,
                HasJoined = a.Joined,
                SessionID = a.SessionID,
                SystemGuid = a.SystemGuid,
                DeviceApp = a.DeviceApp,
                VersionEasyConfConnect = Version,
                ID = a.Invitation.RemoteAuthenticationID,
                HostRoomGuid = Meeting.HostRoomGuid,
                MeetingOwnerDetails = new MeetingOwnerInfo { SystemName = Meeting.HostName, SystemGuid = Meeting.HostRoomGuid },
                ReceptionChannelNames = Meeting.Channels,
                participant = a.Participant,
            };
            InitialMeetingConditions conditions = identity.initialMeetingConditions;
            conditions.meeting = new MeetingObject { Participants = new ParticipantsObject { ParticipantContainer = Attendees.Select(x => x.Participant).ToList() } };
            conditions.meeting.MeetingData.Subject = Meeting.Subject;
            conditions.activeSeats = speakers.Select(s => Seat(s)).ToList();
            conditions.requestList = requests.Select(r => r.Participant.guid).ToList();
            conditions.raisehandslist = raisedHands.Select(r => r.Participant.guid).ToList();
            conditions.votingActivity = vote ?? new VotingActivity();
            conditions.SessionActivity = agenda;
            return identity;
        }

        private void SendIdentity(Attendee a, RejectedReason reason = RejectedReason.none)
        {
            a.Control?.Send(enumNorriraStreamingTCP.HomeClientConnectionResponse, Serialization.SerializeObject<IdentifyClass>(Identity(a, reason)));
        }

        /// <summary>
        /// Sends an activity to every connected client: EnumTopic, body length, UTF-16 XML body.
        /// </summary>
        public void Broadcast<T>(EnumTopic topic, T activity, Attendee except = null)
        {
            byte[] body = Encoding.Unicode.GetBytes(Encoding.UTF8.GetString(Serialization.SerializeObject<T>(activity, true)));
            byte[] payload = new byte[8 + body.Length];
            BitConverter.TryWriteBytes(payload.AsSpan(0), (int)topic);
            BitConverter.TryWriteBytes(payload.AsSpan(4), body.Length);
            body.CopyTo(payload, 8);
            foreach (Attendee a in Online().Where(o => o != except))
            {
                a.Control.Send(enumNorriraStreamingTCP.BoschSWSMD, payload);
            }
        }

        private void SendParticipant(Attendee a, Attendee except = null)
        {
            Broadcast(EnumTopic.Participant, new ParticipantActivity { Type = EnumActivityType.ParticipantUpdated, Participant = a.Participant }, except);
        }

        private void Join(Attendee a)
        {
            if (a.Data.InWaitingQueue)
            {
                Log($"{a.Name} waits for approval");
                SendIdentity(a);
                return;
            }
            a.Joined = true;
            a.Data.Present = true;
            Log($"joined: {a.Name}");
            SendIdentity(a);
            SendParticipant(a);
        }

        private void Leave(Attendee a)
        {
            bool wasPresent = a.Data.Present;
            a.Joined = false;
            a.Data.Present = false;
            if (speakers.Contains(a))
                Microphone(a);
            if (requests.Remove(a))
                SendRequests();
            if (raisedHands.Remove(a))
                SendHands();
            if (sharer == a)
                ScreenShare(a);
            if (wasPresent)
            {
                Log($"left: {a.Name}");
                SendParticipant(a, a);
            }
        }

        private void Closed(Link link)
        {
            Attendee a = link.Attendee;
            if (a == null)
                return;
            if (a.Video == link)
                a.Video = null;
            if (a.Control == link)
            {
                Leave(a);
                a.Control = null;
                Log($"disconnected: {a.Name}");
            }
        }

        public SeatActivity Seat(Attendee a)
        {
            var seat = new SeatActivity { Type = EnumActivityType.SeatUpdated };
            seat.Seat.guid = seat.Seat.SystemGuid = a.SystemGuid;
            seat.Seat.SeatData = a.Participant.Seat.SeatData;
            seat.Seat.Participant = new ParticipantContainerSimple { guid = a.Participant.guid, Id = a.Participant.Id, ParticipantData = a.Data };
            return seat;
        }

        /// <summary>
        /// RequestMike toggles: a speaker gives the floor back, a waiting request is withdrawn,
        /// otherwise the request joins the end of the list. Requests get the floor in order while
        /// fewer microphones than the meeting's maximum are open.
        /// </summary>
        private void Microphone(Attendee a)
        {
            if (speakers.Remove(a))
            {
                a.Participant.Seat.SeatData.MicrophoneActive = false;
                Broadcast(EnumTopic.Seat, Seat(a));
            }
            else if (requests.Remove(a))
            {
                SendRequests();
                return;
            }
            else if (a.Joined)
            {
                requests.Add(a);
                SendRequests();
            }
            if (speakers.Count < Meeting.MaxMicrophones && requests.Count > 0)
            {
                while (speakers.Count < Meeting.MaxMicrophones && requests.Count > 0)
                {
                    Attendee next = requests[0];
                    requests.RemoveAt(0);
                    speakers.Add(next);
                    next.Participant.Seat.SeatData.MicrophoneActive = true;
                    Broadcast(EnumTopic.Seat, Seat(next));
                }
                SendRequests();
            }
        }

        private void SendRequests()
        {
            var activity = new DiscussionActivity { Type = EnumActivityType.RequestListUpdated };
            activity.Discussion.RequestList.Participants.ParticipantContainer = requests.Select(r => r.Participant).ToList();
            Broadcast(EnumTopic.Discussion, activity);
        }

        private void SendHands()
        {
            var activity = new DiscussionActivity { Type = EnumActivityType.RaiseHandsListUpdated };
            activity.Discussion.RaiseHandsList = new DiscussionListContainer();
            activity.Discussion.RaiseHandsList.Participants.ParticipantContainer = raisedHands.Select(r => r.Participant).ToList();
            Broadcast(EnumTopic.Discussion, activity);
        }

        /// <summary>
        /// One answer per participant with voting right, while the vote is open; a new answer
        /// replaces the earlier one.
        /// </summary>
        private void Cast(Attendee a, VotingActivity cast)
        {
            int answer = cast.Voting.VotingResults.IndividualResults.IndividualResults.FirstOrDefault()?.AnswerId ?? 0;
            if (vote == null || vote.Type != EnumActivityType.VotingStarted || !a.Data.VotingAuthorisation || !vote.Voting.Answers.AnswerContainer.Any(c => c.Id == answer))
            {
                Log($"vote of {a.Name} refused");
                return;
            }
            ballots[a] = answer;
            Log($"{a.Name} voted {answer}");
            SendVote();
        }

        private void SendVote()
        {
            VotingTotalResultsObject totals = vote.Voting.VotingResults.VotingTotalResults;
            totals.TotalCastedVotes = ballots.Count;
            totals.NumberOfAuthorizedPresentParticipantsWithoutVote = Attendees.Count(a => a.Data.VotingAuthorisation && a.Data.Present && !ballots.ContainsKey(a));
            totals.VotingAnswerResults.VotingAnswerResultContainer = vote.Voting.Answers.AnswerContainer.Select(c => new VotingAnswerResultContainerObject { AnswerId = c.Id, NumberOfCasts = ballots.Values.Count(v => v == c.Id) }).ToList();
            vote.Voting.VotingResults.IndividualResults.IndividualResults = ballots.Select(b => new VotingIndividualResultContainer { AnswerId = b.Value, Participant = b.Key.Participant }).ToList();
            Broadcast(EnumTopic.Voting, vote);
        }

        /// <summary>
        /// A participant with manage right moves another out of or into the waiting queue.
        /// </summary>
        private void MoveWaiting(Attendee manager, Guid participant, bool toWaitingQueue)
        {
            Attendee target = Attendees.FirstOrDefault(x => x.Participant.guid == participant);
            if (!manager.Data.ManageRights || target == null)
            {
                Log($"{manager.Name} may not move {participant}");
                return;
            }
            if (toWaitingQueue)
                Leave(target);
            target.Data.InWaitingQueue = toWaitingQueue;
            Log($"{target.Name} in waiting queue: {toWaitingQueue}");
            SendParticipant(target);
            SendIdentity(target);
        }

        /// <summary>
        /// One sharer at a time: a request while another shares is refused.
        /// </summary>
        private void ScreenShare(Attendee a)
        {
            if (sharer == a)
            {
                sharer = null;
                a.Participant.Seat.SeatData.IsSharingScreen = false;
                foreach (Attendee other in Online())
                    other.Control.Send(enumNorriraStreamingTCP.StopScreenSharing, Serialization.SerializeObject<ParticipantContainer>(a.Participant));
                Log($"{a.Name} stopped sharing");
            }
            else if (sharer != null)
            {
                Log($"{a.Name} may not share: {sharer.Name} shares");
                SendIdentity(a, RejectedReason.Noscreenshareslots);
            }
            else if (a.Joined)
            {
                sharer = a;
                a.Participant.Seat.SeatData.IsSharingScreen = true;
                byte[] started = Serialization.SerializeObject<IdentifyClass>(new IdentifyClass { participant = a.Participant });
                byte[] live = Serialization.SerializeObject<ParticipantContainer>(a.Participant);
                foreach (Attendee other in Online())
                {
                    other.Control.Send(enumNorriraStreamingTCP.StartScreenSharing, started);
                    other.Control.Send(enumNorriraStreamingTCP.ScreenSharingIsLive, live);
                }
                Log($"{a.Name} shares the screen");
            }
        }

        /// <summary>
        /// Six slots of stream numbers, 0 for none; more streams than the meeting's video slots
        /// are refused.
        /// </summary>
        private void RequestVideo(Attendee a, byte[] slots)
        {
            if (slots.Length == 0)
                return;
            if (slots.Count(s => s != 0) > Meeting.VideoSlots)
            {
                SendIdentity(a, RejectedReason.Novideoslots);
                return;
            }
            a.VideoChannels = slots;
        }

        /// <summary>
        /// Audio of the speakers, and of the sharer while its presentation audio is on, goes to the
        /// clients that listen to the floor (other audio, such as a one-to-one call's, is only
        /// counted); video from
        /// the video link is confirmed, then goes to the clients that asked for the sender's
        /// stream, in the quality each asked for.
        /// </summary>
        private void Media(Link link, byte[] packet)
        {
            Attendee a = link.Attendee;
            if (packet.Length <= Packetization.HeaderLengthUDP)
                return;
            var type = (enumNorriraStreamingUDP)packet[1];
            if (type == enumNorriraStreamingUDP.Keepalive && !link.IsVideo)
            {
                a.AudioPackets++;
                if (!speakers.Contains(a) && !(sharer == a && a.SharingAudio))
                    return;
                foreach (Attendee other in Online().Where(o => o != a && o.AudioChannel == 0))
                    other.Control.Send(enumNorriraStreamingTCP.RawAVdata, packet);
            }
            else if (type == enumNorriraStreamingUDP.VideoRawH264)
            {
                link.Send(enumNorriraStreamingTCP.AVsyncMessage, new[] { packet[0] });
                foreach (Attendee other in Attendees.Where(o => o != a && o.VideoChannels.Contains(packet[0])))
                {
                    Link to = other.DeviceApp == ClientDeviceApp.DisplayClient ? other.Control : other.Video;
                    if (other.Quality != VideoQuality.Low)
                        to?.Send(enumNorriraStreamingTCP.RawAVdata, packet);
                    if (other.Quality != VideoQuality.High)
                    {
                        byte[] low = (byte[])packet.Clone();
                        low[1] = (byte)enumNorriraStreamingUDP.VideoRawH264LQ;
                        to?.Send(enumNorriraStreamingTCP.RawAVdata, low);
                    }
                }
            }
        }

        /// <summary>
        /// Typed console commands for the host's side of the meeting.
        /// </summary>
        public string Command(string line)
        {
            string[] words = line.Trim().Split(' ', 2);
            string rest = words.Length > 1 ? words[1] : "";
            string[] parts = rest.Split('|').Select(p => p.Trim()).ToArray();
            lock (sync)
            {
                switch (words[0])
                {
                    case "list":
                        return string.Join(Environment.NewLine, Attendees.Select(a => $"{a.Name}: {(a.Control == null ? "offline" : a.Joined ? "in meeting" : "connected")}{(a.Data.InWaitingQueue ? ", waiting" : "")}{(speakers.Contains(a) ? ", speaking" : requests.Contains(a) ? ", requested" : "")}{(raisedHands.Contains(a) ? ", hand raised" : "")}{(sharer == a ? ", sharing" : "")}{(a.SharingAudio ? ", presentation audio" : "")}{(a.Call != null ? $", in call, {a.AudioPackets} audio packets" : "")}, channel {a.AudioChannel}"));
                    case "agenda":
                        agenda = new SessionActivity { Type = rest == "close" ? EnumActivityType.SessionStopped : EnumActivityType.SessionStarted };
                        if (rest != "close")
                        {
                            agenda.Session.SessionData.Subject = parts[0];
                            agenda.Session.SessionData.Description = parts.Length > 1 ? parts[1] : "";
                        }
                        Broadcast(EnumTopic.Session, agenda);
                        return "agenda " + (rest == "close" ? "closed" : "opened");
                    case "vote":
                        if (rest == "close")
                        {
                            if (vote == null)
                                return "no vote";
                            vote.Type = EnumActivityType.VotingStopped;
                            SendVote();
                            return "vote closed";
                        }
                        vote = new VotingActivity { Type = EnumActivityType.VotingStarted };
                        vote.Voting.guid = Guid.NewGuid();
                        vote.Voting.VotingData.Name = vote.Voting.VotingData.Subject = parts[0];
                        vote.Voting.Answers.AnswerContainer = parts.Skip(1).Select((text, i) => new VotingAnswerContainerObject { Id = i + 1, AnswerText = text }).ToList();
                        ballots.Clear();
                        SendVote();
                        return "vote opened";
                    case "call":
                    case "endcall":
                        Attendee callee = Find(rest);
                        if (callee?.Control == null)
                            return "not connected: " + rest;
                        if (words[0] == "call")
                        {
                            callee.Call = new OneToOneCallClass { state = ConnectionState.Establish, DestinationChannelID = callee.Channel };
                            callee.AudioPackets = 0;
                            callee.Control.Send(enumNorriraStreamingTCP.NorriraStreaming_OneToOne_Request);
                            return "calling " + callee.Name;
                        }
                        if (callee.Call == null)
                            return "no call";
                        callee.Call.state = ConnectionState.Closing;
                        callee.Control.Send(enumNorriraStreamingTCP.OneToOneCall, Serialization.SerializeObject<OneToOneCallClass>(callee.Call));
                        callee.Call = null;
                        return "call ended";
                    case "stats":
                        return string.Join(Environment.NewLine, Attendees.Where(a => a.Statistics != null).Select(a => $"{a.Name}: {a.Statistics}"));
                    case "upgrade":
                        Attendee target = Find(parts[0]);
                        if (target?.Control == null)
                            return "not connected: " + parts[0];
                        target.Control.Send(enumNorriraStreamingTCP.Upgrade, File.ReadAllBytes(parts[1]));
                        return "upgrade sent";
                    default:
                        return "commands: list, agenda SUBJECT | DESCRIPTION, agenda close, vote SUBJECT | ANSWER | ANSWER..., vote close, call NAME, endcall NAME, stats, upgrade NAME | FILE, quit";
                }
            }
        }

        private Attendee Find(string name)
        {
            return Attendees.FirstOrDefault(a => a.Name.Contains(name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
