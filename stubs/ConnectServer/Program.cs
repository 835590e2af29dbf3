// Stand-in for the connect server: console start.
// Usage: ConnectServer PORT [MEETINGFILE] [--handover HOST:PORT:THUMBPRINT] [--redirect PORT]
using System;
using System.IO;
using GlobalSharedDataLib.GalmeTo.Models;

namespace ConnectServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            string file = args.Length > 1 && !args[1].StartsWith("--") ? args[1] : Path.Combine(AppContext.BaseDirectory, "meeting.xml");
            using var server = new Server(MeetingFile.Load(file), port) { Log = Console.WriteLine };
            for (int i = 1; i < args.Length - 1; i++)
            {
                if (args[i] == "--handover")
                {
                    string[] parts = args[i + 1].Split(':');
                    server.HandOver = new RedistDetailClass { LocalIPaddress = parts[0], localPort = int.Parse(parts[1]), LocalServerTrustedThumb = parts[2] };
                }
                if (args[i] == "--redirect")
                    server.RedirectDisplayClientsTo = int.Parse(args[i + 1]);
            }
            Console.WriteLine($"Stand-in connect server on 127.0.0.1:{server.Port}, meeting \"{server.Meeting.Subject}\"");
            Console.WriteLine($"Certificate thumbprint: {server.Certificate.Thumbprint}");
            foreach (Attendee a in server.Attendees)
                Console.WriteLine($"Invitation for {a.Name}: {server.Invitation(a)}");
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                if (line.Trim().Length > 0)
                    Console.WriteLine(server.Command(line));
            }
        }
    }
}
