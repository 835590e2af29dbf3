// Example client: connects with an invitation hash, prints the library's events and turns typed
// commands into library calls. Usage: Example HASH [display] [proxy=HOST:PORT[:USER:PASSWORD]]
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using EasyConfConnectLibV2;
using GlobalSharedDataLib.GalmeTo.Models;
using GlobalSharedDataLib.GalmeTo.Models.Enums;

var settings = new TopSettings();
// Storing the same object globally before the library is built means the global and the
// constructor argument are one instance, so a change made through either is seen through both.
GlobalObjects.topSettings = settings;
// Takes the first argument that starts with proxy=, drops those six characters and splits on
// colons. For example, proxy=gw:8080:user:pw gives gw, 8080, user and pw. With no such argument,
// proxy is null.
string[] proxy = args.FirstOrDefault(a => a.StartsWith("proxy="))?[6..].Split(':');
// A missing port makes proxy[1] throw, and a non-numeric one makes int.Parse throw; either ends
// the program before connecting. The user name and password default to empty strings.
if (proxy != null)
    settings.ProxySettings = new ProxySettings { UsePreferedProxyAddress = true, ProxyAddress = proxy[0], ProxyPort = int.Parse(proxy[1]), Username = proxy.ElementAtOrDefault(2) ?? "", Password = proxy.ElementAtOrDefault(3) ?? "" };
// The word display anywhere among the arguments selects the display-client device type; otherwise
// the client identifies as Windows x64.
var lib = new EasyConfConnectLib(args.Contains("display") ? ClientDeviceApp.DisplayClient : ClientDeviceApp.Windows_X64, settings);

// Handlers are attached before Connect, so events raised while it runs are not lost. Each handler
// only prints one line.
lib.OnApproved += () => Console.WriteLine($"approved: {lib.MeetingInfo.MeetingSubject}, host {lib.MeetingInfo.HostName}");
lib.OnRejectedReasonChange += r => Console.WriteLine($"reason: {r}");
lib.OnAudioChannelsChange += c => Console.WriteLine("channels: " + string.Join(", ", c.Select(x => $"{x.ChannelID} {x.Name}")));
lib.OnViewStateChange += v => Console.WriteLine($"view: {v}");
lib.OnParticipantChange += p => Console.WriteLine($"participant {p.ID} {p.Name}: online {p.IsOnline}, mic {p.MicrophoneStatus}, hand {p.RaiseHandStatus}, screen {p.ScreenShareStatus}, waiting {p.InWaitingList}");
lib.OnActiveMicChanged += on => Console.WriteLine($"microphone open: {on}");
lib.OnAgendaInfoChange += a => Console.WriteLine($"agenda: {a.Title} {a.Description}");
lib.OnVotingInfoChange += v => Console.WriteLine($"vote {v.Subject}: {string.Join(", ", v.Answers.Select(x => $"{x.ID} {x.Text} {x.AmountVoted}"))}, mine {v.MyVotedAnswerID}, ended {v.HasEnded}");
lib.OnScreenShareStateChanged += s => Console.WriteLine($"presenting: {s}");
lib.OnDedicatedVideoConnected += () => Console.WriteLine("video link up");
// Payloads are printed as UTF-8 text, matching say and send below, which send typed text as the
// payload bytes.
lib.OnAudioSample += p => Console.WriteLine($"audio from {p.ID}: {Encoding.UTF8.GetString(p.packet)}");
lib.OnVideoFrame += p => Console.WriteLine($"video {p.topic} from {p.ID}: {Encoding.UTF8.GetString(p.packet)}");
lib.OnRequestKeyframe += () => Console.WriteLine("keyframe requested");
lib.OnMicrophoneVolumeChange += v => Console.WriteLine($"volume: {v}");
lib.OnUIDetails += d => Console.WriteLine($"UI details of {d.SystemGuid}");
lib.OnOneToOneReceived += c => Console.WriteLine($"one-to-one: {c.state}, my microphone {c.SourceMicActive}");
// The first byte of tunnel data is left out of the printed text.
lib.OnControlClientTunnelData += d => Console.WriteLine($"tunnel: {Encoding.UTF8.GetString(d, 1, d.Length - 1)}");
lib.OnUpgradeReceived += d => Console.WriteLine($"upgrade: {d.Length} bytes");
lib.ScreenQualityChanged += q => Console.WriteLine($"video quality: {q}");
lib.RestartEncoder += () => Console.WriteLine("restart encoder");
lib.OnDisconnect += _ => Console.WriteLine("disconnected");
// Holds the hash of a certificate awaiting a yes or no answer; null means no question is open.
string untrusted = null;
lib.CertificateError += c =>
{
    // A second certificate error before any answer replaces the pending hash.
    untrusted = ((X509Certificate)c).GetCertHashString();
    Console.WriteLine($"Untrusted server certificate {untrusted}. Trust it? (yes/no)");
};

// The hash is the first argument that is neither display nor a proxy= option, so the order of
// options does not matter. If there is none, Connect receives null.
lib.Connect(args.FirstOrDefault(a => a != "display" && !a.StartsWith("proxy=")));
// Shows the reason as it stands when Connect returns; later changes arrive through
// OnRejectedReasonChange.
Console.WriteLine($"reason: {lib.RejectedReason}");

string line;
// Reads until standard input ends, when ReadLine returns null, then falls through to the final
// Disconnect.
while ((line = Console.ReadLine()) != null)
{
    // Splits into at most three parts: "video 1 2" gives video, 1 and 2. An empty line gives one
    // empty word, which reaches the default case and prints the command list.
    string[] w = line.Trim().Split(' ', 3);
    // Parses word i as a byte; a value above 255 or a missing word throws, and the catch below
    // reports it.
    byte Arg(int i) => byte.Parse(w[i]);
    // Accepts a Guid, or else the first participant whose name contains the text, ignoring case.
    // With no match, First throws.
    Guid Person(string id) => Guid.TryParse(id, out Guid g) ? g : lib.Participants.First(p => p.Name.Contains(id, StringComparison.OrdinalIgnoreCase)).ID;
    uint now = PacketAndStamp.CreateTimeStamp();
    try
    {
        switch (w[0])
        {
            // Yes or no counts as an answer only while a question is open; otherwise it falls to
            // the help text. Yes adds the hash to AudioSettings.
            case "yes" when untrusted != null: settings.applicationSettings.AudioSettings.Add(untrusted); untrusted = null; break;
            case "no" when untrusted != null: untrusted = null; break;
            case "join": lib.JoinMeeting(); break;
            case "leave": lib.LeaveMeeting(); break;
            case "mic": lib.RequestMicrophone(); break;
            case "unmic": lib.UnrequestMicrophone(); break;
            case "hand": lib.RaiseHand(); break;
            case "lower": lib.LowerHand(); break;
            case "vote": lib.CastVote(Arg(1)); break;
            case "share": lib.RequestScreenShare(); break;
            case "unshare": lib.UnrequestScreenShare(); break;
            // On turns sharing on; any other word turns it off.
            case "present": lib.SetScreenShareState(w[1] == "on"); break;
            case "channel": lib.ChangeAudioChannel(Arg(1)); break;
            case "volume": lib.UpdateMicVolume(int.Parse(w[1])); break;
            case "video": lib.RequestVideoChannel(Arg(1), Arg(2)); break;
            case "unvideo": lib.RemoveVideoChannel(Arg(1)); break;
            // Any word other than high or low, including both, selects LowAndHigh.
            case "quality": lib.RequestVideoQuality(w[1] == "high" ? VideoQuality.High : w[1] == "low" ? VideoQuality.Low : VideoQuality.LowAndHigh); break;
            case "lowonly": lib.EnablePermanentLowQuality(); break;
            case "keyframe": lib.RequestKeyFrame(Arg(1)); break;
            case "approve": lib.ApproveDelegate(Person(w[1])); break;
            case "wait": lib.SendDelegateToWaitingRoom(Person(w[1])); break;
            case "say": lib.SendAudioPacket(now, Encoding.UTF8.GetBytes(w[1])); break;
            case "send": lib.SendVideoPacket(now, Encoding.UTF8.GetBytes(w[1])); break;
            // SendOneOnOneUpdate takes no arguments, so the flag is set on lib.oneToOneCall before
            // the call.
            case "answer": lib.oneToOneCall.SourceMicActive = w[1] == "on"; lib.SendOneOnOneUpdate(); break;
            case "ui": lib.UpdateUIDetails(new SystemUIdetails(lib.SystemID)); break;
            case "stats": lib.SendStatistics(w[1]); break;
            case "tunnel": lib.StreamChannel.AddUIcontrolTunnelCommand(Encoding.UTF8.GetBytes(w[1]), EnumTunnelCommands.data); break;
            case "list": lib.Participants.ForEach(p => Console.WriteLine($"{p.ID} {p.Name}: online {p.IsOnline}, mic {p.MicrophoneStatus}, waiting {p.InWaitingList}")); break;
            // Returns from the program, skipping the Disconnect after the loop, so Disconnect runs
            // once.
            case "quit": lib.Disconnect(); return;
            default: Console.WriteLine("commands: join leave mic unmic hand lower vote N share unshare present on|off channel N volume N video SLOT STREAM unvideo SLOT quality high|low|both lowonly keyframe N approve ID wait ID say TEXT send TEXT answer on|off ui stats TEXT tunnel TEXT list quit"); break;
        }
    }
    catch (Exception e)
    {
        // A failure in parsing or in a library call is printed with its command word, and the loop
        // goes on.
        Console.WriteLine($"{w[0]}: {e.GetType().Name} {e.Message}");
    }
}
// Reached when input ends without quit, so the connection still gets closed.
lib.Disconnect();
