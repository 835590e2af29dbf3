// Stand-in for the connect server: one client connection (control or video link) and its framing.
using System;
using System.IO;
using System.Net.Sockets;
using GlobalSharedDataLib.GalmeTo.Models.Enums;
using GlobalSharedDataLib.Net.Encryption;
using GlobalSharedDataLib.Net.Utilities;

namespace ConnectServer
{
    public class Link
    {
        public readonly Socket Socket;
        public Stream Stream;
        public bool Ready;
        public bool IsVideo;
        public Attendee Attendee;
        private readonly object writeLock = new object();

        public Link(Socket socket)
        {
            Socket = socket;
            Stream = new NetworkStream(socket, true);
        }

        /// <summary>
        /// Sends one frame. Payloads are compressed and encrypted with key 1, except on the topics
        /// the client reads as they are; an empty payload is sent bare.
        /// </summary>
        public void Send(enumNorriraStreamingTCP topic, byte[] payload = null)
        {
            payload ??= new byte[0];
            if (Encrypted(topic, payload))
            {
                payload = Chart.Instance.EncryptCompress(payload, topic == enumNorriraStreamingTCP.Upgrade ? 3 : 1);
            }
            byte[] frame = Packetization.GenerateHeaderAndRawDataTCP(payload, topic);
            try
            {
                lock (writeLock)
                {
                    Stream.Write(frame, 0, frame.Length);
                }
            }
            catch (Exception)
            {
                Close();
            }
        }

        /// <summary>
        /// Reads one frame: its topic and its payload, decrypted where the client encrypts it.
        /// Null when the link is closed.
        /// </summary>
        public (enumNorriraStreamingTCP topic, byte[] payload)? Read()
        {
            byte[] header = new byte[Packetization.HeaderLengthTCP];
            try
            {
                Stream.ReadExactly(header);
                if (header[0] != 0xFF || header[1] != 0xFE || header[2] != 0xFD)
                    return null;
                var topic = (enumNorriraStreamingTCP)header[3];
                byte[] payload = new byte[BitConverter.ToInt32(header, 4)];
                Stream.ReadExactly(payload);
                if (Encrypted(topic, payload))
                {
                    payload = Chart.Instance.DeCryptDecrompress(payload, 1);
                }
                return (topic, payload);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Every non-empty payload is encrypted, except keep-alives and AV data and confirmations.
        /// </summary>
        private static bool Encrypted(enumNorriraStreamingTCP topic, byte[] payload)
        {
            return payload.Length > 0 && topic != enumNorriraStreamingTCP.RawAVdata && topic != enumNorriraStreamingTCP.AVsyncMessage && topic != enumNorriraStreamingTCP.KeepAlive;
        }

        public void Close()
        {
            try
            {
                Socket.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
