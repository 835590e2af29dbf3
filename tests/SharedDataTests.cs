/*
 * Checks shared data types entirely in memory, without network use. Covered are the XML API
 * message frame and its deep clone, language fallbacks for meeting, agenda and vote texts,
 * resolution sizes, person comparison and conversion, member-wise copies, a chat event type, and
 * the packet time stamp unit.
 */
using System;
using System.Collections.Generic;
using BlazorWebChat.Shared.ClientApi;
using GalmeTo;
using GlobalSharedDataLib.GalmeTo.Extensions;
using GlobalSharedDataLib.GalmeTo.Models;
using GlobalSharedDataLib.GalmeTo.Models.Enums;
using Xunit;

public class SharedDataTests
{
    [Fact]
    public void ApiMessageIsFramedAndReadBack()
    {
        var command = new CommandBase(GalmeToXMLbasedClasses.EnumXMLApiCommands.MeetingsGet)
        {
            participantContainerList = new List<ParticipantContainer> { new ParticipantContainer { Id = 7 } },
            apiMeetingList = new List<APImeeting> { new APImeeting { Title = "Budget" } },
        };
        command.participantContainerList[0].ParticipantData.LastName = "Smit";

        // The frame is a fixed nine-byte prefix, then a four-byte length at offset 9, then the
        // serialized command from offset 13. So the length must equal the frame length minus 13,
        // and DeserializeObject reads exactly that span.
        byte[] frame = GalmeToXMLbasedClasses.GenerateHeaderAndRawData(GalmeToXMLbasedClasses.EnumXMLApiMessageType.Resp, GalmeToXMLbasedClasses.EnumXMLApiCommands.MeetingsGet, 5, command);
        int length = BitConverter.ToInt32(frame, 9);

        Assert.Equal(new byte[] { 2, 0xF2, 3, 0, 0, 5, 0, 0, 0 }, frame[..9]);
        Assert.Equal(frame.Length - 13, length);
        var read = GalmeToXMLbasedClasses.DeserializeObject<CommandBase>(frame, 13, length);
        Assert.Equal("Smit", read.participantContainerList[0].ParticipantData.LastName);
        Assert.Equal(7, read.participantContainerList[0].Id);
        Assert.Equal("Budget", read.apiMeetingList[0].Title);

        // XMLclone must give separate nested objects (NotSame) while keeping the same
        // messageUniqueId.
        var clone = GalmeToXMLbasedClasses.XMLclone<CommandBase>(command);
        Assert.NotSame(command.apiMeetingList[0], clone.apiMeetingList[0]);
        Assert.Equal(command.messageUniqueId, clone.messageUniqueId);
    }

    [Fact]
    public void MultilingualTextsFallBackToTheBaseObject()
    {
        var meeting = new APImeeting { Title = "Meeting", Subject = "Base", multiLingualMeetings = new List<APImeeting> { new APImeeting { language = "deu", Title = "Sitzung", Subject = null } } };
        // Language lookup ignores case: "DEU" finds the "deu" variant. There is no "fra" variant,
        // so that lookup falls back to the base title.
        Assert.Equal("Sitzung", meeting.GetTitle("DEU"));
        Assert.Equal("Meeting", meeting.GetTitle("fra"));
        // The "deu" variant's Subject is null, so the base subject is returned instead.
        Assert.Equal("Base", meeting.GetSubject("deu"));
        // Setters write into a matching language variant when one exists, and into the base object
        // otherwise; the two asserts below show both cases.
        meeting.SetSubject("Thema", "deu");
        meeting.SetTitle("Réunion", "fra");
        Assert.Equal("Thema", meeting.multiLingualMeetings[0].Subject);
        Assert.Equal("Réunion", meeting.Title);

        var agenda = new APIAgenda { Title = "Item", multiLingualAgendas = new List<APIAgenda> { new APIAgenda { language = "nld", Title = "Punt", Subject = null } } };
        Assert.Equal("Punt", agenda.GetTitle("nld"));
        // No "xx" variant exists, so the subject goes to the base object. Reading "nld" then falls
        // back from that variant's null subject to the new base value.
        agenda.SetSubject("S", "xx");
        Assert.Equal("S", agenda.GetSubject("nld"));

        // A vote with no language variants reads and writes its own members whatever language is
        // given.
        var vote = new APIVote { Subject = "Vote" };
        Assert.Equal("Vote", vote.GetSubject("eng"));
        vote.SetTitle("T", "eng");
        Assert.Equal("T", vote.GetTitle("eng"));

        // Abbreviation keeps the part before the first comma and returns a single code unchanged.
        Assert.Equal("eng", "eng,en-GB".Abbreviation());
        Assert.Equal("eng", "eng".Abbreviation());
    }

    [Fact]
    public void ResolutionsGiveWidthAndHeight()
    {
        Assert.Equal(1920, EasyConfConnectSupportedResolutions._1920x1080.Width());
        Assert.Equal(180, EasyConfConnectSupportedResolutions._320x180.Height());
    }

    [Fact]
    public void PeopleAreComparedAndConverted()
    {
        var a = new APIDelegate { FirstName = "Ann", LastName = "Berg" };
        Assert.Equal("Ann Berg", a.ToString());
        // Comparison ignores the case of names and ignores SeatName, but a differing Country makes
        // the two people unequal.
        Assert.True(a.ConsiderEqual(new APIDelegate { FirstName = "ANN", LastName = "berg", SeatName = "S1" }));
        Assert.False(a.ConsiderEqual(new APIDelegate { FirstName = "Ann", LastName = "Berg", Country = "NL" }));

        var technician = new APITechnician { FirstName = "Tom", LastName = "Vos", MiddleName = "", Title = "" };
        Assert.True(technician.ConsiderEqual(new APITechnician { FirstName = "tom", LastName = "VOS", MiddleName = "", Title = "" }));
        // The converted delegate keeps the technician's guid and names and is flagged as a remote
        // waiting-list manager.
        APIDelegate converted = technician.ToApiDelegate();
        Assert.Equal(technician.guid, converted.guid);
        Assert.Equal("Tom Vos", converted.ToString());
        Assert.True(converted.IsRemoteWaitingListManager);
    }

    [Fact]
    public void CopiesTakeTheListedMembers()
    {
        var source = new Cameras { name = "Cam 1", StreamSource = "rtsp://cam", AudioLatency = 50, Username = "u" };
        // The copy constructor copies name and AudioLatency but not Username, which comes out
        // empty.
        var copy = new Cameras(source);
        Assert.Equal("Cam 1", copy.name);
        Assert.Equal(50, copy.AudioLatency);
        Assert.Equal("", copy.Username);

        var icon = new ClassIconObjectBase { PositionX = 10, Name = "Chair", GroupOrCountry = "NL" };
        // Base copies position and name but leaves GroupOrCountry empty.
        var iconCopy = icon.Base();
        Assert.Equal(10, iconCopy.PositionX);
        Assert.Equal("Chair", iconCopy.Name);
        Assert.Equal("", iconCopy.GroupOrCountry);

        var layout = new ClassTemplateLayoutBase { TemplateName = "Hall", Width = 800, Select = true, IconObjectsBase = new List<ClassIconObjectBase>() };
        // The layout's Base drops Select and shares the same icon list instance rather than
        // copying it.
        var layoutCopy = layout.Base();
        Assert.Equal("Hall", layoutCopy.TemplateName);
        Assert.Equal(800, layoutCopy.Width);
        Assert.False(layoutCopy.Select);
        Assert.Same(layout.IconObjectsBase, layoutCopy.IconObjectsBase);
    }

    [Fact]
    public void ChatFinishedLoadingEventIsLoaded()
    {
        Assert.Equal(ChatEventType.Loaded, new ChatFinishedLoadingEvent().Type);
    }

    [Fact]
    public void PacketStampsCountFourMillisecondUnits()
    {
        uint now = PacketAndStamp.CreateTimeStamp();
        // One stamp unit is 4 ms: a time 1000 ms ahead gives about 250 units, with one unit of
        // slack either way for timing.
        uint later = PacketAndStamp.CreateTimeStamp(1000);
        Assert.InRange(later - now, 249u, 251u);
        // The constructor stamps the packet with the current time, so its stamp lies between the
        // two readings rather than being the value passed.
        var packet = new PacketAndStamp(new byte[] { 1 }, 3);
        Assert.InRange(packet.stamp, now, later);
    }
}
