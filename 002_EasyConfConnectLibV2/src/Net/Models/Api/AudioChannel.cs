namespace EasyConfConnectLibV2.Net.Models.Api
{
    /// <summary>
    /// An audio channel of the meeting; ChannelID 0 is the floor.
    /// </summary>
    public class AudioChannel
    {
        public byte ChannelID { get; set; }
        public string Name { get; set; }
    }
}
