using System;
using GlobalSharedDataLib.GalmeTo.Models.Enums;

namespace GlobalSharedDataLib.Net.Utilities
{
  public static class Packetization
  {
    public const int HeaderLengthTCP = 8;
    public const int HeaderLengthUDP = 8;

    /// <summary>
    /// FF FE FD, the topic byte, then the payload length as a little-endian Int32.
    /// </summary>
    public static byte[] GenerateHeaderTCP(int length, enumNorriraStreamingTCP topic)
    {
      byte[] ret = new byte[HeaderLengthTCP];
      ret[0] = 0xFF;
      ret[1] = 0xFE;
      ret[2] = 0xFD;
      ret[3] = (byte)topic;
      BitConverter.TryWriteBytes(ret.AsSpan(4), length);
      return ret;
    }

    public static byte[] GenerateHeaderAndRawDataTCP(byte[] payload, enumNorriraStreamingTCP topic)
    {
      byte[] ret = new byte[HeaderLengthTCP + payload.Length];
      GenerateHeaderTCP(payload.Length, topic).CopyTo(ret, 0);
      payload.CopyTo(ret, HeaderLengthTCP);
      return ret;
    }

    /// <summary>
    /// AV packet: byte 0 the ID, byte 1 the type, bytes 5-6 the low 16 bits of the stamp (4 ms
    /// units), the payload from byte 8.
    /// </summary>
    public static byte[] GenerateHeaderAndRawDataUDP(byte[] packet, byte id, uint stamp, enumNorriraStreamingUDP type)
    {
      byte[] ret = new byte[HeaderLengthUDP + packet.Length];
      ret[0] = id;
      ret[1] = (byte)type;
      BitConverter.TryWriteBytes(ret.AsSpan(5), (ushort)stamp);
      packet.CopyTo(ret, HeaderLengthUDP);
      return ret;
    }
  }
}
