using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TellaTor
{
    /// <summary>
    /// Listens for SSDP on UDP port 1900, group 239.255.255.250, on a background thread, and
    /// raises NotifyPacketReceived for each NOTIFY. The port is shared with other listeners.
    /// </summary>
    public class SsdpReceiver
    {
        public class SSDPPacket
        {
            public string NT;
            public string USN;
            public string LOCATION;
        }

        public event Action<SSDPPacket> NotifyPacketReceived;

        private static readonly IPEndPoint Group = new IPEndPoint(IPAddress.Parse("239.255.255.250"), 1900);
        private readonly UdpClient udp = new UdpClient();

        public SsdpReceiver()
        {
            udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            udp.Client.Bind(new IPEndPoint(IPAddress.Any, Group.Port));
            udp.JoinMulticastGroup(Group.Address);
            new Thread(Listen) { IsBackground = true }.Start();
        }

        /// <summary>Sends an M-SEARCH to the group, so that devices announce themselves again.</summary>
        public void Search()
        {
            byte[] search = Encoding.ASCII.GetBytes("M-SEARCH * HTTP/1.1\r\nHOST: 239.255.255.250:1900\r\nMAN: \"ssdp:discover\"\r\nMX: 1\r\nST: ssdp:all\r\n\r\n");
            udp.Send(search, search.Length, Group);
        }

        private void Listen()
        {
            while (true)
            {
                try
                {
                    IPEndPoint from = null;
                    string[] lines = Encoding.ASCII.GetString(udp.Receive(ref from)).Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
                    if (!lines[0].StartsWith("NOTIFY", StringComparison.OrdinalIgnoreCase))
                        continue;
                    SSDPPacket packet = new SSDPPacket();
                    foreach (string line in lines)
                    {
                        int colon = line.IndexOf(':');
                        if (colon <= 0)
                            continue;
                        string value = line.Substring(colon + 1).Trim();
                        switch (line.Substring(0, colon).Trim().ToUpperInvariant())
                        {
                            case "NT": packet.NT = value; break;
                            case "USN": packet.USN = value; break;
                            case "LOCATION": packet.LOCATION = value; break;
                        }
                    }
                    NotifyPacketReceived?.Invoke(packet);
                }
                catch
                {
                    // A datagram that cannot be read is dropped; listening goes on.
                }
            }
        }
    }
}
