/*
 * Runs client libraries against a local Stand and checks how a connection turns out: an invitation
 * hash that gets approved and loads the meeting, joining and leaving as other clients see it,
 * invitations refused with a reason, certificate trust, and clients that join by themselves. Each
 * test builds its own Stand in a using block and creates its clients through it. Results that
 * arrive later are awaited with Stand.Until. The server's view of each attendee is read from the
 * text in stand.List.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using EasyConfConnectLibV2;
using GlobalSharedDataLib.GalmeTo.Models;
using GlobalSharedDataLib.GalmeTo.Models.Enums;
using Xunit;

public class ConnectionTests
{
    [Fact]
    public void InvitationHashConnectsToTheMeeting()
    {
        using var stand = new Stand();
        bool approved = false;
        EasyConfConnectLib anna = stand.Client("Anna", lib => lib.OnApproved += () => approved = true);
        // Waits for both the approval event and the participant record before any meeting data is
        // read.
        Stand.Until(() => approved && anna.CurrentParticipant != null);
        Assert.Equal("Council meeting", anna.MeetingInfo.MeetingSubject);
        Assert.Equal("Council hall", anna.MeetingInfo.HostName);
        Assert.Equal(new[] { "Floor", "English", "Deutsch" }, anna.AudioChannels.Select(c => c.Name));
        // Three participants in all; the other tests in this document use Anna, Bram and Carla
        // from the same stand.
        Assert.Equal(3, anna.Participants.Count);
        Assert.Equal("Anna Berg", anna.CurrentParticipant.Name);
        Assert.Contains("Anna Berg: connected", stand.List);

        // Connecting again with another invitation closes the first connection.
        anna.Connect(stand.Server.Invitation(stand.Server.Attendees[1]));
        // The reconnect is done once the current participant is Bram Vos and the server lists Anna
        // as offline.
        Stand.Until(() => anna.CurrentParticipant?.Name == "Bram Vos" && stand.List.Contains("Anna Berg: offline"));
    }

    [Fact]
    public void JoiningPutsTheParticipantOnlineForEveryone()
    {
        using var stand = new Stand();
        EasyConfConnectLib bram = stand.Client("Bram");
        // Joined hands back a client that is already in the meeting, so IsOnline can be checked at
        // once; Bram has to wait for the news.
        EasyConfConnectLib anna = stand.Joined("Anna");
        Assert.True(anna.CurrentParticipant.IsOnline);
        Stand.Until(() => bram.Participants.Count == 3 && Stand.Person(bram, "Anna").IsOnline);
        Assert.Contains("Anna Berg: in meeting", stand.List);
    }

    [Fact]
    public void LeavingAndDisconnectingTakeTheParticipantOut()
    {
        using var stand = new Stand();
        EasyConfConnectLib bram = stand.Client("Bram");
        int disconnects = 0;
        EasyConfConnectLib anna = stand.Joined("Anna", lib => lib.OnDisconnect += _ => disconnects++);
        Stand.Until(() => Stand.Person(bram, "Anna").IsOnline);

        anna.LeaveMeeting();
        // Leaving raises OnDisconnect and takes Anna offline for Bram, but the library stays
        // connected and goes back to the landing page.
        Stand.Until(() => disconnects > 0 && !Stand.Person(bram, "Anna").IsOnline);
        Assert.Equal(ViewState.LandingPage, anna.viewState);

        // IsConnected is false as soon as Disconnect returns, while the server list catches up
        // later.
        anna.Disconnect();
        Assert.False(anna.IsConnected);
        Stand.Until(() => stand.List.Contains("Anna Berg: offline"));
    }

    [Fact]
    public void InvitationsThatLeadNowhereAreRefused()
    {
        using var stand = new Stand();
        // Built directly and not through the stand, so it carries no invitation of its own.
        var lib = new EasyConfConnectLib(ClientDeviceApp.Windows_X64, new TopSettings());
        lib.Connect("");
        Assert.Equal(RejectedReason.MissingInvitationFile, lib.RejectedReason);
        lib.Connect("no invitation");
        Assert.Equal(RejectedReason.MissingInvitationFile, lib.RejectedReason);
        Assert.False(lib.IsConnected);

        // The room is right but the authentication ID belongs to nobody, so the server answers
        // NotPartOfMeeting.
        var stranger = new HomeUserAccountData { ServerAddress = "127.0.0.1", ServerPort = stand.Server.Port, HostRoomGuid = stand.Server.Meeting.HostRoomGuid, RemoteAuthenticationID = Guid.NewGuid() };
        lib.Connect(stranger.ToHASH());
        Stand.Until(() => lib.RejectedReason == RejectedReason.NotPartOfMeeting);
        // Now a known attendee's ID with an unknown room gives MatchingRoomNotFound; the account
        // object is passed as it is, not as a hash.
        stranger.HostRoomGuid = Guid.NewGuid();
        stranger.RemoteAuthenticationID = stand.Server.Attendees[0].Invitation.RemoteAuthenticationID;
        lib.Connect(stranger);
        Stand.Until(() => lib.RejectedReason == RejectedReason.MatchingRoomNotFound);
        Assert.False(lib.MeetingInfo.Approved);
        lib.Dispose();
    }

    [Fact]
    public void AnUntrustedCertificateIsApprovedOnlyOnceTrusted()
    {
        using var stand = new Stand(trusted: false);
        string thumbprint = null;
        // The handler casts what it is given to X509Certificate and keeps its hash string so it
        // can be compared with the server's thumbprint.
        EasyConfConnectLib anna = stand.Client("Anna", lib => lib.CertificateError += c => thumbprint = ((X509Certificate)c).GetCertHashString());
        Stand.Until(() => thumbprint != null);
        // Leaves time for a wrong approval to show before the assert.
        Thread.Sleep(500);
        Assert.False(anna.MeetingInfo.Approved);
        Assert.Equal(stand.Server.Certificate.Thumbprint, thumbprint);

        // Adding the thumbprint to this global settings list is what lets the same connection
        // become approved.
        GlobalObjects.topSettings.applicationSettings.AudioSettings.Add(thumbprint);
        Stand.Until(() => anna.MeetingInfo.Approved, 40);
    }

    [Fact]
    public void InstantJoinAndDummyClientsJoinByThemselves()
    {
        using var stand = new Stand();
        // InstantJoin brings Anna to InMeeting without any JoinMeeting call.
        EasyConfConnectLib anna = stand.Client("Anna", settings: new TopSettings { InstantJoin = true });
        // With realDelegate false, Bram still reaches the meeting on the server without the test
        // joining him.
        stand.Client("Bram", realDelegate: false);
        Stand.Until(() => anna.viewState == ViewState.InMeeting);
        Stand.Until(() => stand.List.Contains("Bram Vos: in meeting"));
    }
}
