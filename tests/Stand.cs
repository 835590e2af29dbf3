/*
 * Starts a Server on a free loopback port with the meeting loaded from meeting.xml in the test
 * output folder. It creates library clients connected with invitations for that meeting's
 * attendees, and disposes the clients before the server. Each Stand replaces the static
 * GlobalObjects.topSettings, so test parallelization is turned off for the whole assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ConnectServer;
using EasyConfConnectLibV2;
using EasyConfConnectLibV2.Net.Models.Api;
using GlobalSharedDataLib.GalmeTo.Models;
using GlobalSharedDataLib.GalmeTo.Models.Enums;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The stand-in connect server on a free loopback port, and the library clients a test connects to it.
/// </summary>
sealed class Stand : IDisposable
{
    public readonly Server Server;
    private readonly List<EasyConfConnectLib> clients = new List<EasyConfConnectLib>();

    public Stand(bool trusted = true)
    {
        Server = new Server(MeetingFile.Load(Path.Combine(AppContext.BaseDirectory, "meeting.xml")), 0);
        GlobalObjects.topSettings = new TopSettings();
        // With trusted set, the server certificate's thumbprint is added to AudioSettings, the
        // list these tests use for the library's certificate check.
        if (trusted)
            GlobalObjects.topSettings.applicationSettings.AudioSettings.Add(Server.Certificate.Thumbprint);
    }

    public EasyConfConnectLib Client(string name, Action<EasyConfConnectLib> before = null, TopSettings settings = null, bool realDelegate = true, ClientDeviceApp app = ClientDeviceApp.Windows_X64)
    {
        var lib = new EasyConfConnectLib(app, settings ?? new TopSettings(), realDelegate);
        clients.Add(lib);
        // The before callback runs ahead of Connect, so handlers such as OnVideoFrame are attached
        // before any traffic arrives.
        before?.Invoke(lib);
        // The attendee used is the first whose Name starts with the given text.
        lib.Connect(Server.Invitation(Server.Attendees.First(a => a.Name.StartsWith(name))));
        return lib;
    }

    public EasyConfConnectLib Joined(string name, Action<EasyConfConnectLib> before = null)
    {
        // Joining needs the participant data to have arrived first, and the view state then
        // confirms the join.
        EasyConfConnectLib lib = Client(name, before);
        Until(() => lib.CurrentParticipant != null);
        lib.JoinMeeting();
        Until(() => lib.viewState == ViewState.InMeeting);
        return lib;
    }

    public string List => Server.Command("list");

    public static Participant Person(EasyConfConnectLib lib, string firstName) => lib.Participants.First(p => p.FirstName == firstName);

    public static void Until(Func<bool> condition, int seconds = 20)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        // The condition is checked before the deadline, so one that is already true passes at
        // once. Otherwise it polls every 20 ms and fails with "timed out" after the given number
        // of seconds.
        while (!condition())
        {
            Assert.True(DateTime.Now < end, "timed out");
            Thread.Sleep(20);
        }
    }

    public void Dispose()
    {
        clients.ForEach(c => c.Dispose());
        Server.Dispose();
    }
}
