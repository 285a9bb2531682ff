using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DeviceStandIn;
using TellaTor;
using Xunit;

namespace ConnectionTool.Tests
{
    [Collection("App")]
    public class SsdpTests
    {
        private const string HeaterNT = "oblatix.com:PvHeater:Application";
        private readonly AppFixture app;

        public SsdpTests(AppFixture app)
        {
            this.app = app;
        }

        private static void Notify(string from, string nt, string usn)
        {
            // Binding to the given address makes that address the packet's sender.
            using (var udp = new UdpClient(new IPEndPoint(IPAddress.Parse(from), 0)))
            {
                byte[] packet = Encoding.ASCII.GetBytes("NOTIFY * HTTP/1.1\r\nHOST: 239.255.255.250:1900\r\nLOCATION: http://" + from
                    + ":80/\r\nNT: " + nt + "\r\nNTS: ssdp:alive\r\nUSN: " + usn + "\r\n\r\n");
                udp.Send(packet, packet.Length, new IPEndPoint(IPAddress.Parse("239.255.255.250"), 1900));
            }
        }

        private string[] EntriesFor(string address)
        {
            return app.ListEntries().Where(e => e.StartsWith(address + " ")).ToArray();
        }

        [Fact]
        public void ANotifyForAKnownDeviceAddsOneFilledEntry_OthersAddNothing()
        {
            new StandIn("--address", "127.0.0.4", "--serial", "4004", "--mac", "00:11:22:33:44:04").Serve();
            // The same notify twice must still give one entry, as the Single below checks.
            Notify("127.0.0.4", HeaterNT, "uuid:0000-1111::" + HeaterNT);
            Notify("127.0.0.4", HeaterNT, "uuid:0000-1111::" + HeaterNT);
            // An announcement of another device type adds nothing.
            Notify("127.0.0.7", "urn:other:device:1", "uuid:0000-2222::urn:other:device:1");
            // A USN without a uuid part adds nothing, even with the heater's NT.
            Notify("127.0.0.8", HeaterNT, HeaterNT);
            AppFixture.WaitFor(() => EntriesFor("127.0.0.4").Contains("127.0.0.4 PvHeater SN:4004 MAC:00:11:22:33:44:04 FW:4.1.0"));
            Assert.Single(EntriesFor("127.0.0.4"));
            Assert.Empty(EntriesFor("127.0.0.7"));
            Assert.Empty(EntriesFor("127.0.0.8"));
        }

        [Fact]
        public void DoDiscover_BringsARunningStandInsAnnouncementAndEntryIntoTheList()
        {
            var device = new StandIn("--address", "127.0.0.5", "--type", "PvInverter", "--serial", "5005");
            device.Serve();
            device.Announce();
            SsdpReceiver ssdp = app.Ssdp;
            var heard = new ManualResetEventSlim();
            System.Action<SsdpReceiver.SSDPPacket> listen = p => { if (p.LOCATION.Contains("127.0.0.5")) heard.Set(); };
            ssdp.NotifyPacketReceived += listen;
            try
            {
                // After one periodic announcement, the next is five seconds away.
                Assert.True(heard.Wait(10000));
                AppFixture.WaitFor(() => EntriesFor("127.0.0.5").Any(), 5);
                heard.Reset();
                app.OnUi(() =>
                {
                    ListBox list = app.Control<ListBox>("listBox_Devices");
                    // Removing the entry by hand lets the next steps show that discovery restores
                    // it.
                    list.Items.Remove(list.Items.Cast<object>().Single(e => e.ToString().StartsWith("127.0.0.5 ")));
                });
                app.OnUi(app.Form.DoDiscover);
                // Two seconds is under the five-second gap, so the announcement comes in answer to
                // DoDiscover.
                Assert.True(heard.Wait(2000));
                AppFixture.WaitFor(() => EntriesFor("127.0.0.5").Any(), 2);
            }
            finally
            {
                ssdp.NotifyPacketReceived -= listen;
            }
        }
    }
}
