/*
 * Checks the media and data paths between the clients of a Stand: audio by channel, presentation
 * audio, video streams and their quality levels, keyframe requests, microphone volume, UI details,
 * statistics, tunnel data, one-to-one calls and upgrade files. Every payload is the fixed Sample
 * bytes, so whatever arrives can be compared exactly. Event handlers put the received packets or
 * values into concurrent queues or locals, which the test reads while it polls. Where arrival is
 * uncertain, the sending is repeated inside the wait instead of being done once.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using EasyConfConnectLibV2;
using GlobalSharedDataLib.GalmeTo.Models;
using GlobalSharedDataLib.GalmeTo.Models.Enums;
using Xunit;

public class MediaTests
{
    /// <summary>
    /// Six UTF-8 bytes used as the body of every audio, video and tunnel packet.
    /// </summary>
    private static readonly byte[] Sample = Encoding.UTF8.GetBytes("sample");

    /// <summary>
    /// Sends a video frame every 20 ms until the condition holds; a frozen stamp makes the frames
    /// fall behind.
    /// </summary>
    private static void SendFramesUntil(EasyConfConnectLib sender, Func<bool> condition, uint? frozenStamp = null)
    {
        // The deadline is checked before each send, so a condition that never holds fails the test
        // with "timed out" instead of looping forever.
        DateTime end = DateTime.Now.AddSeconds(30);
        while (!condition())
        {
            Assert.True(DateTime.Now < end, "timed out");
            // With a frozen stamp every frame carries the same time, so each frame looks older
            // than the last; without one, each frame gets a fresh stamp.
            sender.SendVideoPacket(frozenStamp ?? PacketAndStamp.CreateTimeStamp(), Sample);
            // At 20 ms a frame this is about 50 frames a second, so the 30 s deadline allows at
            // most about 1500 frames.
            Thread.Sleep(20);
        }
    }

    [Fact]
    public void SpeakersAudioReachesFloorListenersOnly()
    {
        using var stand = new Stand();
        EasyConfConnectLib anna = stand.Joined("Anna");
        var heard = new ConcurrentQueue<PacketAndStamp>();
        EasyConfConnectLib bram = stand.Joined("Bram", lib => lib.OnAudioSample += heard.Enqueue);

        // Audio is sent only after Anna's microphone is Active.
        anna.RequestMicrophone();
        Stand.Until(() => anna.CurrentParticipant.MicrophoneStatus == RequestStatus.Active);
        // Sends one packet every 20 ms until Bram's queue holds something.
        Stand.Until(() => { anna.SendAudioPacket(PacketAndStamp.CreateTimeStamp(), Sample); Thread.Sleep(20); return !heard.IsEmpty; });
        Assert.Equal(Sample, heard.First().packet);
        // ID 1 is also the number the video tests use for Anna's stream.
        Assert.Equal(1, heard.First().ID);

        // Channel 1 is the second entry of the channel list ("English"), while Anna speaks on
        // channel 0.
        bram.ChangeAudioChannel(1);
        Stand.Until(() => stand.List.Contains("Bram Vos: in meeting, channel 1"));
        heard.Clear();
        // Takes the server's count of Anna's audio packets first, so the wait below proves the new
        // packet reached the server. The 300 ms sleep then leaves time for a forward to Bram that
        // must not happen.
        int sent = stand.Server.Attendees[0].AudioPackets;
        anna.SendAudioPacket(PacketAndStamp.CreateTimeStamp(), Sample);
        Stand.Until(() => stand.Server.Attendees[0].AudioPackets > sent);
        Thread.Sleep(300);
        Assert.Empty(heard);
    }

    [Fact]
    public void TheSharersPresentationAudioReachesTheOthers()
    {
        using var stand = new Stand();
        EasyConfConnectLib anna = stand.Joined("Anna");
        var heard = new ConcurrentQueue<PacketAndStamp>();
        stand.Joined("Bram", lib => lib.OnAudioSample += heard.Enqueue);
        anna.RequestScreenShare();
        Stand.Until(() => anna.CurrentParticipant.ScreenShareStatus == RequestStatus.Active);
        // The share must be Active and also switched on before presentation audio shows on the
        // server.
        anna.SetScreenShareState(true);
        Stand.Until(() => stand.List.Contains("sharing, presentation audio"));
        // The screenshare flag marks these packets as presentation audio and not microphone audio.
        Stand.Until(() => { anna.SendAudioPacket(PacketAndStamp.CreateTimeStamp(), Sample, screenshare: true); Thread.Sleep(20); return !heard.IsEmpty; });
        Assert.Equal(Sample, heard.First().packet);
    }

    [Fact]
    public void ASpeakerListensToTheFloorWhileTheMicrophoneIsOpen()
    {
        using var stand = new Stand();
        // With AutoListenToFloorWhenSpeaking set, opening the microphone moves Anna to channel 0,
        // and closing it moves her back to the channel she chose.
        EasyConfConnectLib anna = stand.Client("Anna", settings: new TopSettings { AutoListenToFloorWhenSpeaking = true });
        Stand.Until(() => anna.CurrentParticipant != null);
        anna.JoinMeeting();
        Stand.Until(() => anna.viewState == ViewState.InMeeting);
        anna.ChangeAudioChannel(2);
        Stand.Until(() => stand.List.Contains("channel 2"));
        anna.RequestMicrophone();
        // She listens on channel 2 before the request, yet while speaking the list shows channel
        // 0.
        Stand.Until(() => stand.List.Contains("Anna Berg: in meeting, speaking, channel 0"));
        anna.UnrequestMicrophone();
        Stand.Until(() => stand.List.Contains("Anna Berg: in meeting, channel 2"));
    }

    [Fact]
    public void VideoReachesTheClientsThatAskForItsStream()
    {
        using var stand = new Stand();
        bool annaVideo = false;
        // Frames are sent only after Anna's dedicated video connection is up.
        EasyConfConnectLib anna = stand.Joined("Anna", lib => lib.OnDedicatedVideoConnected += () => annaVideo = true);
        var seen = new ConcurrentQueue<PacketAndStamp>();
        EasyConfConnectLib bram = stand.Joined("Bram", lib => lib.OnVideoFrame += seen.Enqueue);
        Stand.Until(() => annaVideo);

        SendFramesUntil(anna, () => !seen.IsEmpty);
        Assert.Equal(Sample, seen.First().packet);
        Assert.Equal(1, seen.First().ID);
        Stand.Until(() => anna.StreamChannel.AVsyncSendCounter == 0);

        // Removing channel 1 ends Bram's interest in Anna's stream. The sleep before Clear lets
        // frames already on their way land and be discarded. Then ten frames over about 200 ms,
        // plus 300 ms more, must bring nothing.
        bram.RemoveVideoChannel(1);
        Thread.Sleep(300);
        seen.Clear();
        for (int i = 0; i < 10; i++)
        {
            anna.SendVideoPacket(PacketAndStamp.CreateTimeStamp(), Sample);
            Thread.Sleep(20);
        }
        Thread.Sleep(300);
        Assert.Empty(seen);

        // Asking for three more video channels runs out of slots, which turns into the Selection
        // view with Novideoslots.
        bram.RequestVideoChannel(1, 1);
        bram.RequestVideoChannel(2, 2);
        bram.RequestVideoChannel(3, 3);
        Stand.Until(() => bram.viewState == ViewState.Selection);
        Assert.Equal(RejectedReason.Novideoslots, bram.RejectedReason);
    }

    [Fact]
    public void EachQualityLevelPassesItsOwnFrames()
    {
        using var stand = new Stand();
        EasyConfConnectLib anna = stand.Joined("Anna");
        var seen = new ConcurrentQueue<PacketAndStamp>();
        EasyConfConnectLib bram = stand.Joined("Bram", lib => lib.OnVideoFrame += seen.Enqueue);
        SendFramesUntil(anna, () => !seen.IsEmpty);
        // Before any quality is asked for, every frame arrives on the full-quality topic.
        Assert.All(seen, p => Assert.Equal(enumNorriraStreamingUDP.VideoRawH264, p.topic));

        // Each level is paired with the topic expected for it: Low and LowAndHigh give the LQ
        // topic, and High gives the full one.
        foreach (var (level, expected) in new[] { (VideoQuality.Low, enumNorriraStreamingUDP.VideoRawH264LQ), (VideoQuality.High, enumNorriraStreamingUDP.VideoRawH264), (VideoQuality.LowAndHigh, enumNorriraStreamingUDP.VideoRawH264LQ) })
        {
            // Low is set through EnablePermanentLowQuality and not through RequestVideoQuality.
            if (level == VideoQuality.Low)
                bram.EnablePermanentLowQuality();
            else
                bram.RequestVideoQuality(level);
            // Waits until the server records Bram's new level, then lets 300 ms of frames under
            // the old level drain before clearing and counting at least ten new ones.
            Stand.Until(() => stand.Server.Attendees[1].Quality == level);
            Thread.Sleep(300);
            seen.Clear();
            SendFramesUntil(anna, () => seen.Count >= 10);
            Assert.All(seen, p => Assert.Equal(expected, p.topic));
        }
    }

    [Fact]
    public void LaggingFramesLowerTheQualityAndSteadyOnesRaiseItAgain()
    {
        using var stand = new Stand();
        EasyConfConnectLib anna = stand.Joined("Anna");
        bool restarted = false;
        EasyConfConnectLib bram = stand.Joined("Bram", lib => lib.RestartEncoder += () => restarted = true);

        // Frames with one frozen stamp fall behind, and Bram drops to Low; the server follows.
        SendFramesUntil(anna, () => bram.videoQuality == VideoQuality.Low, PacketAndStamp.CreateTimeStamp());
        Stand.Until(() => stand.Server.Attendees[1].Quality == VideoQuality.Low);
        // With fresh stamps the quality climbs back one step to LowAndHigh first, without
        // restarting the encoder.
        SendFramesUntil(anna, () => bram.videoQuality == VideoQuality.LowAndHigh);
        Assert.False(restarted);
        // Further steady frames end in RestartEncoder firing, and by then Bram is at High on both
        // the client and the server.
        SendFramesUntil(anna, () => restarted);
        Assert.Equal(VideoQuality.High, bram.videoQuality);
        Stand.Until(() => stand.Server.Attendees[1].Quality == VideoQuality.High);
    }

    [Fact]
    public void AKeyframeRequestReachesTheStreamsSender()
    {
        using var stand = new Stand();
        bool asked = false;
        stand.Joined("Anna", lib => lib.OnRequestKeyframe += () => asked = true);
        EasyConfConnectLib bram = stand.Joined("Bram");
        // Bram's request for stream 1 raises OnRequestKeyframe on Anna's client.
        bram.RequestKeyFrame(1);
        Stand.Until(() => asked);
    }

    [Fact]
    public void MicrophoneVolumeComesBackClampedToItsOwnClient()
    {
        using var stand = new Stand();
        var volumes = new ConcurrentQueue<int>();
        EasyConfConnectLib anna = stand.Client("Anna", lib => lib.OnMicrophoneVolumeChange += volumes.Enqueue);
        bool bramTold = false;
        EasyConfConnectLib bram = stand.Client("Bram", lib => lib.OnMicrophoneVolumeChange += _ => bramTold = true);
        Stand.Until(() => anna.CurrentParticipant != null && bram.CurrentParticipant != null);
        // The volume comes back clamped to the range 0 to 100: 130 returns 100 and -5 returns 0.
        anna.UpdateMicVolume(130);
        Stand.Until(() => volumes.Contains(100));
        anna.UpdateMicVolume(-5);
        Stand.Until(() => volumes.Contains(0));
        // Bram's handler never fires, because the change goes only to the client that made it.
        Assert.False(bramTold);
    }

    [Fact]
    public void UiDetailsStatisticsAndTunnelDataReachTheOthers()
    {
        using var stand = new Stand();
        EasyConfConnectLib anna = stand.Client("Anna");
        SystemUIdetails details = null;
        byte[] control = null, tcp = null;
        EasyConfConnectLib bram = stand.Client("Bram", lib => { lib.OnUIDetails += d => details = d; lib.OnControlClientTunnelData += d => control = d; });
        Stand.Until(() => anna.CurrentParticipant != null && bram.CurrentParticipant != null);
        // Hooked on Bram's stream channel once both participants are known.
        bram.StreamChannel.tunnelEvent += d => tcp = d;

        anna.UpdateUIDetails(new SystemUIdetails(anna.SystemID));
        anna.SendStatistics("{\"fps\":25}");
        anna.StreamChannel.AddUIcontrolTunnelCommand(Sample, EnumTunnelCommands.data);
        anna.StreamChannel.AddTCPIPtunnelCommand(Guid.NewGuid(), 8080, Sample, Sample.Length, EnumTunnelCommands.connect);
        Stand.Until(() => details != null && control != null && tcp != null);
        Assert.Equal(anna.SystemID, details.SystemGuid);
        // The control data arrives with one byte in front of the payload, so the comparison starts
        // at index 1.
        Assert.Equal(Sample, control[1..]);
        // The TCP tunnel data starts with the command byte and then port 8080 (0x1F90) with its
        // low byte first: 0x90, 0x1F.
        Assert.Equal(new byte[] { (byte)EnumTunnelCommands.connect, 0x90, 0x1F }, tcp[..3]);
        // The server's "stats" command lists each participant's last statistics after their name.
        Assert.Contains("Anna Berg: {\"fps\":25}", stand.Server.Command("stats"));
    }

    [Fact]
    public void AOneToOneCallCarriesTheClientsMicrophone()
    {
        using var stand = new Stand();
        var calls = new ConcurrentQueue<OneToOneCallClass>();
        EasyConfConnectLib anna = stand.Client("Anna", lib => lib.OnOneToOneReceived += calls.Enqueue);
        Stand.Until(() => anna.CurrentParticipant != null);
        // Each call update adds one entry to calls: 1 when the call starts, 2 after the client's
        // own update, and 3 when the call ends.
        stand.Server.Command("call Anna");
        Stand.Until(() => calls.Count == 1);

        // Setting SourceMicActive and sending the update makes the call Active, and from then on
        // Anna's audio is counted against the call.
        anna.oneToOneCall.SourceMicActive = true;
        anna.SendOneOnOneUpdate();
        Stand.Until(() => calls.Count == 2);
        Assert.Equal(ConnectionState.Active, anna.oneToOneCall.state);
        anna.SendAudioPacket(PacketAndStamp.CreateTimeStamp(), Sample);
        Stand.Until(() => stand.List.Contains("Anna Berg: connected, in call, 1 audio packets"));

        stand.Server.Command("endcall Anna");
        Stand.Until(() => calls.Count == 3);
        // Ending the call sets it to Closing but leaves SourceMicActive as the client set it.
        Assert.Equal(ConnectionState.Closing, anna.oneToOneCall.state);
        Assert.True(anna.oneToOneCall.SourceMicActive);

        // A new call counts its own audio only.
        stand.Server.Command("call Anna");
        // Checked without waiting, because the server list already shows the new call when Command
        // returns.
        Assert.Contains("Anna Berg: connected, in call, 0 audio packets", stand.List);
    }

    [Fact]
    public void AnUpgradeFileArrivesWhole()
    {
        using var stand = new Stand();
        byte[] received = null;
        EasyConfConnectLib anna = stand.Client("Anna", lib => lib.OnUpgradeReceived += d => received = d);
        Stand.Until(() => anna.CurrentParticipant != null);
        string file = Path.GetTempFileName();
        // 5000 bytes where byte i holds i mod 256, so a lost, repeated or reordered piece would
        // fail the comparison.
        File.WriteAllBytes(file, Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray());
        // The command takes the participant name and the file path, separated by "|".
        stand.Server.Command($"upgrade Anna | {file}");
        Stand.Until(() => received != null);
        Assert.Equal(File.ReadAllBytes(file), received);
        File.Delete(file);
    }
}
