/*
 * Checks wire formats and helpers on in-memory data. Covered are the exact bytes of TCP and UDP
 * frames, Chart encryption with and without compression under a key, invitation hash round trips,
 * voting activity serialization in binary and text form, and StreamQualityManager lowering its
 * quality to a server maximum.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using EasyConfConnectLibV2;
using EasyConfConnectLibV2.Net.Models.Api;
using GalmeTo;
using GlobalSharedDataLib.GalmeTo.Models;
using GlobalSharedDataLib.GalmeTo.Models.Enums;
using GlobalSharedDataLib.Net.Encryption;
using GlobalSharedDataLib.Net.Utilities;
using Xunit;

public class WireTests
{
    [Fact]
    public void FramesCarryMarkerTopicLengthAndStamp()
    {
        // A TCP header alone is eight bytes, and the framed form appends the body directly after
        // the header.
        Assert.Equal(new byte[] { 0xFF, 0xFE, 0xFD, 1, 0, 0, 0, 0 }, Packetization.GenerateHeaderTCP(0, enumNorriraStreamingTCP.KeepAlive));
        Assert.Equal(new byte[] { 0xFF, 0xFE, 0xFD, 49, 2, 0, 0, 0, 7, 8 }, Packetization.GenerateHeaderAndRawDataTCP(new byte[] { 7, 8 }, enumNorriraStreamingTCP.JoinMeeting));
        // The UDP frame is built from the body, a numeric id, a stamp and a topic, and its full
        // byte output is compared.
        Assert.Equal(new byte[] { 5, 12, 0, 0, 0, 0x34, 0x12, 0, 9 }, Packetization.GenerateHeaderAndRawDataUDP(new byte[] { 9 }, 5, 0xAB1234, enumNorriraStreamingUDP.Keepalive));
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(3)]
    public void ChartRoundTripsUnderItsOwnKeyOnly(int key)
    {
        // 500 repeated characters compress well, so the sealed result must be shorter than the
        // input. Appending the key gives each case different data.
        byte[] data = Encoding.UTF8.GetBytes(new string('a', 500) + key);
        byte[] sealedData = Chart.Instance.EncryptCompress(data, key);
        Assert.True(sealedData.Length < data.Length);
        Assert.Equal(data, Chart.Instance.DeCryptDecrompress(sealedData, key));
        // Encrypt and DeCrypt without compression must also round-trip under the same key.
        Assert.Equal(data, Chart.Instance.DeCrypt(Chart.Instance.Encrypt(data, key), key, -1));
        // A different key must fail with a cryptographic error: key 1 is tried with 3, and keys 0
        // and 3 are tried with 1.
        Assert.ThrowsAny<CryptographicException>(() => Chart.Instance.DeCryptDecrompress(sealedData, key == 1 ? 3 : 1));
    }

    [Fact]
    public void InvitationHashDecodesOrGivesNull()
    {
        var account = new HomeUserAccountData { ServerAddress = "127.0.0.1", ServerPort = 4567, HostRoomGuid = Guid.NewGuid(), RemoteAuthenticationID = Guid.NewGuid() };
        var read = HomeUserAccountData.FromHASH(account.ToHASH());
        Assert.Equal(account.ServerPort, read.ServerPort);
        Assert.Equal(account.RemoteAuthenticationID, read.RemoteAuthenticationID);
        // Text that is not Base64, and Base64 of bytes that do not form a valid hash, both give
        // null instead of throwing.
        Assert.Null(HomeUserAccountData.FromHASH("not a hash"));
        Assert.Null(HomeUserAccountData.FromHASH(Convert.ToBase64String(new byte[40])));
    }

    [Fact]
    public void VotingActivityTravelsAsBytesAndAsText()
    {
        var vote = new VotingActivity { Type = EnumActivityType.CastIndividualResult };
        vote.Voting.Answers.AnswerContainer.Add(new VotingAnswerContainerObject { Id = 2, AnswerText = "Yes" });
        vote.Voting.VotingResults.IndividualResults.IndividualResults.Add(new VotingIndividualResultContainer { AnswerId = 2 });

        var fromBytes = Serialization.DeserializeObject<VotingActivity>(Serialization.SerializeObject<VotingActivity>(vote));
        // The text form is turned into UTF-16 bytes and back, so the string overload of
        // DeserializeObject is exercised with a decoded string.
        byte[] body = Encoding.Unicode.GetBytes(Encoding.UTF8.GetString(Serialization.SerializeObject<VotingActivity>(vote, true)));
        var fromText = Serialization.DeserializeObject<VotingActivity>(Encoding.Unicode.GetString(body));
        foreach (var read in new[] { fromBytes, fromText })
        {
            Assert.Equal(EnumActivityType.CastIndividualResult, read.Type);
            Assert.Equal("Yes", read.Voting.Answers.AnswerContainer[0].AnswerText);
            Assert.Equal(2, read.Voting.VotingResults.IndividualResults.IndividualResults[0].AnswerId);
        }
    }

    [Fact]
    public void StreamQualityIsLoweredToTheServerMaximumOnce()
    {
        var manager = new StreamQualityManager(null);
        int changes = 0;
        StreamQuality last = null;
        manager.OnStreamQualityChanged += q => { changes++; last = q; };
        // A maximum at or above the current quality raises no change.
        manager.SetMaxQuality(EasyConfConnectSupportedResolutions._1920x1080);
        Assert.Equal(0, changes);
        // Lowering to 640x360 raises one event; repeating the same maximum raises none.
        manager.SetMaxQuality(EasyConfConnectSupportedResolutions._640x360);
        manager.SetMaxQuality(EasyConfConnectSupportedResolutions._640x360);
        Assert.Equal(1, changes);
        Assert.Equal(640, last.Width);
        // The event carries the same object the manager now exposes, and the screen-share quality
        // is lowered as well.
        Assert.Same(last, manager.PreferredStreamQuality);
        Assert.Equal(360, manager.PreferredStreamQualityScreenShare.Height);
    }
}
