/*
 * Wraps a packet with a byte ID, a topic and a timestamp in 4 ms units. The timestamp comes from
 * one stopwatch shared by all instances and started when the type initializes. Stamps count from
 * that start, so they can only be compared within one process.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using GlobalSharedDataLib.GalmeTo.Models.Enums;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class PacketAndStamp
  {
    public byte[] packet;

    public uint stamp;

    public byte ID;

    public int Sortsequence;

    public DateTime ReceivedDateTime = DateTime.MinValue;

    public enumNorriraStreamingUDP topic = enumNorriraStreamingUDP.VideoRawH264;

    private static Stopwatch _stopwatch = Stopwatch.StartNew();

    public PacketAndStamp(byte[] Argpacket, byte ID, enumNorriraStreamingUDP topic = enumNorriraStreamingUDP.VideoRawH264)
    {
      packet = Argpacket;
      stamp = CreateTimeStamp();
      this.ID = ID;
      this.topic = topic;
    }

    public PacketAndStamp(byte[] Argpacket, uint TimeStampTicks, byte ID, enumNorriraStreamingUDP topic = enumNorriraStreamingUDP.VideoRawH264)
    {
      packet = Argpacket;
      stamp = TimeStampTicks;
      this.ID = ID;
      this.topic = topic;
    }

    public static uint CreateTimeStamp()
    {
      // TimeSpan ticks are 100 ns, so dividing by 40000 gives 4 ms steps: 1 s elapsed is
      // 10,000,000 ticks and yields 250.
      return (uint)(_stopwatch.Elapsed.Ticks / 40000);
    }

    public static uint CreateTimeStamp(int millisecondsoffset)
    {
      return (uint)(_stopwatch.Elapsed.Add(new TimeSpan(0, 0, 0, 0, millisecondsoffset)).Ticks / 40000);
    }
  }
}
