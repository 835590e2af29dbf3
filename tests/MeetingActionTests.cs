/*
 * Checks meeting actions as every side sees them: microphone requests and the speaking order,
 * raised hands, agenda items, voting, the waiting queue, one screen share at a time, and actions
 * refused outside the meeting or without the right. Each test drives the server through Command
 * strings or a Broadcast. It then compares what the acting client, another client and the server's
 * List show.
 */
using System;
using System.Linq;
using System.Threading;
using EasyConfConnectLibV2;
using GalmeTo;
using GlobalSharedDataLib.GalmeTo.Models.Enums;
using Xunit;

public class MeetingActionTests
{
    [Fact]
    public void MicrophoneRequestsGetTheFloorInOrderWithinTheMaximum()
    {
        using var stand = new Stand();
        bool annaMicOpen = false;
        // annaMicOpen follows OnActiveMicChanged, so it also shows when the floor closes her
        // microphone.
        EasyConfConnectLib anna = stand.Joined("Anna", lib => lib.OnActiveMicChanged += open => annaMicOpen = open);
        EasyConfConnectLib bram = stand.Joined("Bram");

        anna.RequestMicrophone();
        Stand.Until(() => annaMicOpen && Stand.Person(bram, "Anna").MicrophoneStatus == RequestStatus.Active);
        Assert.Equal(RequestStatus.Active, anna.CurrentParticipant.MicrophoneStatus);

        // A seat update sent again for the speaker, her microphone still on, keeps her speaking.
        stand.Server.Broadcast(EnumTopic.Seat, stand.Server.Seat(stand.Server.Attendees[0]));

        // While Anna speaks, Bram's request only queues as Requested and Anna stays Active, so in
        // this stand the floor holds one speaker at a time.
        bram.RequestMicrophone();
        Stand.Until(() => Stand.Person(anna, "Bram").MicrophoneStatus == RequestStatus.Requested && bram.CurrentParticipant.MicrophoneStatus == RequestStatus.Requested);
        Assert.Equal(RequestStatus.Active, Stand.Person(bram, "Anna").MicrophoneStatus);
        // Withdrawing the queued request puts Bram back at None on both sides and leaves Anna
        // speaking.
        bram.UnrequestMicrophone();
        Stand.Until(() => Stand.Person(anna, "Bram").MicrophoneStatus == RequestStatus.None && bram.CurrentParticipant.MicrophoneStatus == RequestStatus.None);
        Assert.Equal(RequestStatus.Active, anna.CurrentParticipant.MicrophoneStatus);

        bram.RequestMicrophone();
        Stand.Until(() => bram.CurrentParticipant.MicrophoneStatus == RequestStatus.Requested);
        // When Anna releases the floor, the queued Bram becomes Active and Anna's microphone
        // closes; Bram then sees her at None.
        anna.UnrequestMicrophone();
        Stand.Until(() => bram.CurrentParticipant.MicrophoneStatus == RequestStatus.Active && !annaMicOpen);
        Stand.Until(() => Stand.Person(bram, "Anna").MicrophoneStatus == RequestStatus.None);
        Assert.Contains("Bram Vos: in meeting, speaking", stand.List);
    }

    [Fact]
    public void RaisedHandsAreListedInOrder()
    {
        using var stand = new Stand();
        EasyConfConnectLib anna = stand.Joined("Anna");
        EasyConfConnectLib bram = stand.Joined("Bram");
        anna.RaiseHand();
        // Waits until both Bram's view and Anna's own record show the raised hand.
        Stand.Until(() => Stand.Person(bram, "Anna").RaiseHandStatus && anna.CurrentParticipant.RaiseHandStatus);
        bram.RaiseHand();
        Stand.Until(() => Stand.Person(anna, "Bram").RaiseHandStatus);
        // The second hand raised gets sort 1 after Anna's 0; when Anna lowers hers, Bram moves up
        // to 0.
        Assert.Equal(1, Stand.Person(anna, "Bram").RaiseHandListSort);
        anna.LowerHand();
        Stand.Until(() => !Stand.Person(bram, "Anna").RaiseHandStatus && Stand.Person(anna, "Bram").RaiseHandListSort == 0);
    }

    [Fact]
    public void AnOpenAgendaItemIsShownOnEntering()
    {
        using var stand = new Stand();
        // Opened before anyone joins, with the title and the description separated by "|"; Anna
        // sees it when she enters.
        stand.Server.Command("agenda Budget 2027 | Spending plans");
        EasyConfConnectLib anna = stand.Joined("Anna");
        Stand.Until(() => anna.AgendaInfo.Title == "Budget 2027");
        Assert.Equal("Spending plans", anna.AgendaInfo.Description);
        stand.Server.Command("agenda close");
        // "agenda close" clears the title to null.
        Stand.Until(() => anna.AgendaInfo.Title == null);
    }

    [Fact]
    public void VotesAreCountedOncePerParticipantWithVotingRight()
    {
        using var stand = new Stand();
        // Subject first, then the answers; answer IDs start at 1, so ID 1 is "Yes" at index 0 of
        // Answers.
        stand.Server.Command("vote Approve the budget? | Yes | No | Abstain");
        EasyConfConnectLib anna = stand.Joined("Anna");
        EasyConfConnectLib bram = stand.Joined("Bram");
        Stand.Until(() => anna.VotingInfo.Subject == "Approve the budget?" && anna.VotingInfo.HasVotingRight);
        Assert.Equal(new[] { "Yes", "No", "Abstain" }, anna.VotingInfo.Answers.Select(a => a.Text));

        anna.CastVote(1);
        Stand.Until(() => anna.VotingInfo.MyVotedAnswerID == 1 && bram.VotingInfo.TotalVoted == 1);
        Assert.Equal(254, bram.VotingInfo.MyVotedAnswerID);
        // One voter with the right (Anna) has voted and one (Bram) has not.
        Assert.Equal(1, bram.VotingInfo.TotalNotVoted);
        bram.CastVote(2);
        // Anna switches from 1 to 2. Her vote is counted once, so answer 2 (index 1) reaches 2
        // votes and answer 1 falls back to 0, with 2 voters in total.
        anna.CastVote(2);
        Stand.Until(() => anna.VotingInfo.MyVotedAnswerID == 2 && anna.VotingInfo.Answers[1].AmountVoted == 2);
        Assert.Equal(2, anna.VotingInfo.TotalVoted);
        Assert.Equal(0, anna.VotingInfo.Answers[0].AmountVoted);

        stand.Server.Command("vote close");
        Stand.Until(() => bram.VotingInfo.HasEnded);
        // After the vote closes, a new choice is ignored and Bram's answer stays 2.
        bram.CastVote(1);
        Thread.Sleep(500);
        Assert.Equal(2, bram.VotingInfo.MyVotedAnswerID);
    }

    [Fact]
    public void ManagersMoveDelegatesOutOfAndIntoTheWaitingQueue()
    {
        using var stand = new Stand();
        EasyConfConnectLib anna = stand.Joined("Anna");
        EasyConfConnectLib carla = stand.Client("Carla");
        // Carla starts in the waiting list, so a JoinMeeting call leaves her outside the meeting.
        Stand.Until(() => carla.CurrentParticipant?.InWaitingList == true);
        carla.JoinMeeting();
        Thread.Sleep(700);
        Assert.NotEqual(ViewState.InMeeting, carla.viewState);

        // After a manager approves her, the same JoinMeeting call brings her in.
        anna.ApproveDelegate(Stand.Person(anna, "Carla").ID);
        Stand.Until(() => !Stand.Person(anna, "Carla").InWaitingList && !carla.CurrentParticipant.InWaitingList);
        carla.JoinMeeting();
        Stand.Until(() => carla.viewState == ViewState.InMeeting);

        // Sending her back puts her in the waiting list again and takes her out of the meeting
        // view.
        anna.SendDelegateToWaitingRoom(carla.CurrentParticipant.ID);
        Stand.Until(() => Stand.Person(anna, "Carla").InWaitingList && carla.viewState != ViewState.InMeeting);
    }

    [Fact]
    public void OneParticipantSharesTheScreenAtATime()
    {
        using var stand = new Stand();
        EasyConfConnectLib anna = stand.Joined("Anna");
        EasyConfConnectLib bram = stand.Joined("Bram");
        anna.RequestScreenShare();
        Stand.Until(() => anna.CurrentParticipant.ScreenShareStatus == RequestStatus.Active && Stand.Person(bram, "Anna").ScreenShareStatus == RequestStatus.Active);

        bram.RequestScreenShare();
        // A second request while Anna shares is refused with Noscreenshareslots and sends Bram to
        // the waiting room page.
        Stand.Until(() => bram.viewState == ViewState.WaitingRoomPage);
        Assert.Equal(RejectedReason.Noscreenshareslots, bram.RejectedReason);

        bool presenting = false;
        anna.OnScreenShareStateChanged += on => presenting = on;
        anna.SetScreenShareState(true);
        // The event fires inside SetScreenShareState, so it can be checked without waiting.
        Assert.True(presenting);
        Stand.Until(() => stand.List.Contains("sharing, presentation audio"));

        anna.UnrequestScreenShare();
        Stand.Until(() => anna.CurrentParticipant.ScreenShareStatus == RequestStatus.None);
        // Once the share is withdrawn, no attendee shows "sharing" any more.
        Assert.DoesNotContain("sharing", stand.List);
    }

    [Fact]
    public void MeetingActionsOutsideTheMeetingOrWithoutRightAreRefused()
    {
        using var stand = new Stand();
        EasyConfConnectLib anna = stand.Client("Anna");
        Stand.Until(() => anna.CurrentParticipant != null);
        // Before joining, these actions throw InvalidOperationException instead of being sent.
        Assert.Throws<InvalidOperationException>(() => anna.RaiseHand());
        Assert.Throws<InvalidOperationException>(() => anna.RequestScreenShare());
        Assert.Throws<InvalidOperationException>(() => anna.SetScreenShareState(true));

        // Changing the server data takes Carla out of the waiting queue so Joined can bring her in
        // directly. She still has no voting right, so her vote is ignored and the total stays at
        // 0.
        stand.Server.Attendees.First(a => a.Name == "Carla Smit").Data.InWaitingQueue = false;
        stand.Server.Command("vote Approve? | Yes | No");
        EasyConfConnectLib carla = stand.Joined("Carla");
        Stand.Until(() => carla.VotingInfo.Subject == "Approve?");
        Assert.False(carla.VotingInfo.HasVotingRight);
        carla.CastVote(1);
        Thread.Sleep(700);
        Assert.Equal(0, carla.VotingInfo.TotalVoted);
    }
}
