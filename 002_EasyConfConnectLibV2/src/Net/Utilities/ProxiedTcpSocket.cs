using System;
using System.Net.Sockets;
using System.Text;

namespace EasyConfConnectLibV2.Net.Utilities
{
    public static class ProxiedTcpSocket
    {
        /// <summary>
        /// Connects to address, directly or, when proxy is set, through an HTTP proxy with CONNECT
        /// (basic authentication when a user name is given). Returns null when it could not
        /// connect; isRecoverable is then false when the peer refused or the name did not resolve.
        /// </summary>
        public static Socket Create(Uri address, Uri proxy, string username, string password, out bool isConnected, out bool isRecoverable, ref int connectionMethod)
        {
            isConnected = false;
            isRecoverable = true;
            Uri first = proxy ?? address;
            Socket socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
            try
            {
                socket.Connect(first.Host, first.Port);
                if (proxy != null && !Tunnel(socket, address, username, password))
                {
                    isRecoverable = false;
                    socket.Dispose();
                    return null;
                }
                isConnected = true;
                return socket;
            }
            catch (SocketException e)
            {
                isRecoverable = e.SocketErrorCode != SocketError.ConnectionRefused && e.SocketErrorCode != SocketError.HostNotFound && e.SocketErrorCode != SocketError.NoData;
                socket.Dispose();
                return null;
            }
        }

        private static bool Tunnel(Socket socket, Uri address, string username, string password)
        {
            string request = $"CONNECT {address.Host}:{address.Port} HTTP/1.1\r\nHost: {address.Host}:{address.Port}\r\n";
            if (!string.IsNullOrEmpty(username))
            {
                request += "Proxy-Authorization: Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(username + ":" + password)) + "\r\n";
            }
            socket.Send(Encoding.ASCII.GetBytes(request + "\r\n"));

            // Reads the reply a byte at a time, so nothing after its blank line is taken from the tunnel.
            StringBuilder reply = new StringBuilder();
            byte[] one = new byte[1];
            while (!reply.ToString().EndsWith("\r\n\r\n"))
            {
                if (socket.Receive(one) == 0)
                    return false;
                reply.Append((char)one[0]);
            }
            string[] status = reply.ToString().Split(' ');
            return status.Length > 1 && status[1] == "200";
        }
    }
}
