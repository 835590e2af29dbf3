/*
 * Tests that the library can connect through an HTTP CONNECT proxy, that clients can be handed
 * over to a second server or redirected to one, and that the library reconnects after a broken
 * handshake or a stopped server. ConnectRelay listens on loopback and serves each accepted
 * connection on its own task. It records the last request text and a request count, which the
 * proxy tests read. The other tests build a Stand, connect library clients to its server, and poll
 * with Stand.Until until the server's list command or the client state shows the expected result.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ConnectServer;
using EasyConfConnectLibV2;
using GlobalSharedDataLib.GalmeTo.Models;
using GlobalSharedDataLib.GalmeTo.Models.Enums;
using GlobalSharedDataLib.Net.Utilities;
using Xunit;

public class RouteTests
{
    /// <summary>
    /// A minimal HTTP proxy that takes CONNECT and relays both ways, or refuses every request.
    /// </summary>
    private sealed class ConnectRelay : IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS pick a free port, and Port reads the chosen port back once Start has
        /// run.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Incremented with Interlocked because relay tasks for separate connections run at the
        /// same time. The refusing-proxy test polls this count to see connection attempts.
        /// </summary>
        public int Requests;
        public string LastRequest = "";

        public ConnectRelay(bool refuse)
        {
            listener.Start();
            // The accept loop runs in the background so the constructor returns at once. Each
            // accepted client is relayed on its own task, so a long-lived tunnel does not block
            // later attempts.
            Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient client = await listener.AcceptTcpClientAsync();
                    _ = Task.Run(() => Relay(client, refuse));
                }
            });
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        private async Task Relay(TcpClient client, bool refuse)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                var request = new StringBuilder();
                var one = new byte[1];
                // Reads one byte at a time and stops right after the blank line that ends the
                // headers. This way no byte sent after the header is consumed before tunnelling
                // starts. The loop also stops if the peer closes and ReadAsync returns 0.
                while (!request.ToString().EndsWith("\r\n\r\n") && await stream.ReadAsync(one) == 1)
                    request.Append((char)one[0]);
                Interlocked.Increment(ref Requests);
                LastRequest = request.ToString();
                if (refuse)
                {
                    await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 403 Forbidden\r\n\r\n"));
                    return;
                }
                string[] target = LastRequest.Split(' ')[1].Split(':');
                using var server = new TcpClient();
                await server.ConnectAsync(target[0], int.Parse(target[1]));
                // The 200 reply goes out only after the upstream connection has been made, so the
                // client starts tunnelling only once the relay has a live target.
                await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n"));
                // WhenAny ends the relay as soon as either direction stops copying. The using
                // blocks then close both sockets.
                await Task.WhenAny(stream.CopyToAsync(server.GetStream()), server.GetStream().CopyToAsync(stream));
            }
        }

        public void Dispose() => listener.Stop();
    }

    /// <summary>
    /// Points the library at the relay on loopback, with proxy credentials. The first test checks
    /// that they arrive as a Basic Proxy-Authorization header, built from Base64 of the UTF-8
    /// username, a colon and the password.
    /// </summary>
    private static TopSettings Proxied(int port) => new TopSettings
    {
        ProxySettings = new ProxySettings { UsePreferedProxyAddress = true, ProxyAddress = "127.0.0.1", ProxyPort = port, Username = "anna", Password = "secret" }
    };

    [Fact]
    public void AnHttpProxyCarriesTheConnection()
    {
        using var stand = new Stand();
        using var relay = new ConnectRelay(refuse: false);
        EasyConfConnectLib anna = stand.Client("Anna", settings: Proxied(relay.Port));
        Stand.Until(() => anna.MeetingInfo.Approved);
        // The CONNECT target must be the stand server's own loopback port, so the tunnel leads to
        // the real server.
        Assert.StartsWith($"CONNECT 127.0.0.1:{stand.Server.Port} HTTP/1.1", relay.LastRequest);
        Assert.Contains("Proxy-Authorization: Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("anna:secret")), relay.LastRequest);
    }

    [Fact]
    public void ARefusingProxyGivesNoConnectionAndTheLibraryRetries()
    {
        using var stand = new Stand();
        using var relay = new ConnectRelay(refuse: true);
        EasyConfConnectLib anna = stand.Client("Anna", settings: Proxied(relay.Port));
        // Every refused attempt reaches the relay as a new request. Three requests show the
        // library kept retrying after the 403 replies.
        Stand.Until(() => relay.Requests >= 3);
        Assert.False(anna.MeetingInfo.Approved);
        Assert.Contains("Anna Berg: offline", stand.List);
    }

    [Fact]
    public void ClientsAreHandedOverToALocalServerWithTheirVideoLinks()
    {
        using var stand = new Stand();
        // A second Server on the same meeting, on a free port, is the local server that the main
        // server hands clients over to.
        using var local = new Server(stand.Server.Meeting, 0);
        stand.Server.HandOver = new RedistDetailClass { LocalIPaddress = "127.0.0.1", localPort = local.Port, LocalServerTrustedThumb = local.Certificate.Thumbprint };
        EasyConfConnectLib anna = stand.Client("Anna");
        var frames = new System.Collections.Concurrent.ConcurrentQueue<PacketAndStamp>();
        EasyConfConnectLib bram = stand.Client("Bram", lib => lib.OnVideoFrame += frames.Enqueue);
        // Both clients must show as connected on the local server. The check below then expects
        // them offline on the main server.
        Stand.Until(() => local.Command("list").Contains("Anna Berg: connected") && local.Command("list").Contains("Bram Vos: connected"));
        // The hand-over's control link succeeded even though the local server's thumbprint is not
        // in the trusted list that Stand fills.
        Assert.DoesNotContain(local.Certificate.Thumbprint, GlobalObjects.topSettings.applicationSettings.AudioSettings);
        Assert.Contains("Anna Berg: offline", stand.List);

        // The video link's certificate check does not take the hand-over's thumbprint.
        GlobalObjects.topSettings.applicationSettings.AudioSettings.Add(local.Certificate.Thumbprint);
        anna.JoinMeeting();
        bram.JoinMeeting();
        Stand.Until(() => local.Attendees[0].Video != null && local.Attendees[1].Video != null);
        // Resends a one-byte frame every 20 ms until the second client's OnVideoFrame handler has
        // queued something. The test therefore does not depend on when the video path becomes
        // ready.
        Stand.Until(() => { anna.SendVideoPacket(PacketAndStamp.CreateTimeStamp(), new byte[] { 7 }); Thread.Sleep(20); return !frames.IsEmpty; });
        Assert.Equal(new byte[] { 7 }, frames.First().packet);
    }

    [Fact]
    public void ADisplayClientGetsItsVideoOnThePlainControlLink()
    {
        using var stand = new Stand();
        EasyConfConnectLib anna = stand.Joined("Anna");
        var frames = new System.Collections.Concurrent.ConcurrentQueue<PacketAndStamp>();
        EasyConfConnectLib display = stand.Client("Bram", lib => lib.OnVideoFrame += frames.Enqueue, app: ClientDeviceApp.DisplayClient);
        Stand.Until(() => display.CurrentParticipant != null);
        display.JoinMeeting();
        Stand.Until(() => display.viewState == ViewState.InMeeting);
        Stand.Until(() => { anna.SendVideoPacket(PacketAndStamp.CreateTimeStamp(), new byte[] { 7 }); Thread.Sleep(20); return !frames.IsEmpty; });
        Assert.Equal(new byte[] { 7 }, frames.First().packet);
        // The server-side record for the display client has no video link, so the frame came over
        // the control link.
        Assert.Null(stand.Server.Attendees[1].Video);
    }

    [Fact]
    public void ADisplayClientIsRedirectedToAnotherLocalPort()
    {
        using var stand = new Stand();
        using var other = new Server(stand.Server.Meeting, 0);
        // Display clients that reach the main server are sent on to this port, so the check runs
        // against the other server's list.
        stand.Server.RedirectDisplayClientsTo = other.Port;
        EasyConfConnectLib display = stand.Client("Bram", app: ClientDeviceApp.DisplayClient);
        Stand.Until(() => display.MeetingInfo.Approved);
        Assert.Contains("Bram Vos: connected", other.Command("list"));
    }

    [Fact]
    public void AServerThatClosesPartwayThroughAHandshakeMessageIsConnectedToAgain()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var lib = new EasyConfConnectLib(ClientDeviceApp.Windows_X64, new TopSettings());
        lib.Connect(new HomeUserAccountData { ServerAddress = "127.0.0.1", ServerPort = ((IPEndPoint)listener.LocalEndpoint).Port, HostRoomGuid = Guid.NewGuid(), RemoteAuthenticationID = Guid.NewGuid() });
        // Plays a server that accepts the first connection and reads the client's header. It then
        // announces a 100-byte HomeClientConnectionResponse body but sends only 10 bytes before
        // shutting down.
        using (Socket first = listener.AcceptSocket())
        {
            first.Receive(new byte[Packetization.HeaderLengthTCP]);
            first.Send(Packetization.GenerateHeaderTCP(100, enumNorriraStreamingTCP.HomeClientConnectionResponse));
            first.Send(new byte[10]);
            first.Shutdown(SocketShutdown.Both);
        }
        // A second accept within 10 seconds shows the library connected again after the truncated
        // message instead of waiting forever.
        Assert.True(listener.AcceptSocketAsync().Wait(10000));
        lib.Dispose();
        listener.Stop();
    }

    [Fact]
    public void AfterTheServerStopsTheLibraryRetriesThenReportsTheDisconnect()
    {
        // Not in a using block because its server is disposed partway through the test. The stand
        // itself is disposed at the end.
        var stand = new Stand();
        // MaxValue marks that no disconnect has been reported yet.
        DateTime disconnected = DateTime.MaxValue;
        EasyConfConnectLib anna = stand.Client("Anna", lib => lib.OnDisconnect += _ => disconnected = DateTime.Now);
        Stand.Until(() => anna.MeetingInfo.Approved);
        DateTime stopped = DateTime.Now;
        stand.Server.Dispose();
        // Up to 40 seconds are allowed because the library retries before raising OnDisconnect.
        // The assertion then requires more than 8 seconds between stopping the server and the
        // report.
        Stand.Until(() => disconnected != DateTime.MaxValue, 40);
        Assert.True(disconnected - stopped > TimeSpan.FromSeconds(8));
        stand.Dispose();
    }
}
