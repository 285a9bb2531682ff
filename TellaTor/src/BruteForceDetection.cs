/*
 * Scans IPv4 networks for hosts that answer a ping and accept a TCP connection on port 21063, and
 * reports each one through static events. Start builds the address list, either every host of the
 * local subnets repeated three times or a sequence supplied by the caller. _Start walks that list
 * on a background task, sending one asynchronous ping per address while a smoothed CPU reading
 * stays under 75 percent. Each reply is probed with a socket, and hosts that connect are opened as
 * a Device to read firmware, serial, MAC and type. All state is static and shared: _stop gates
 * every stage, and a counter of outstanding pings decides when SearchFinished fires.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using ComDLL.Device;
using System.Net.NetworkInformation;
using System.Linq;
using System.Diagnostics;

namespace TellaTor
{
    public class BruteForceDetection
    {
        /// <summary>
        /// Raised on a pool thread for a host that accepted the probe connection; if opening the
        /// Device throws it is still raised with empty fields, but not when Connect just returns
        /// false.
        /// </summary>
        public static event Action<IPAddress, FoundIpInfo> IpFound;

        /// <summary>
        /// Raised once the last outstanding ping has been handled, right after _stop is set.
        /// </summary>
        public static event Action SearchFinished;

        /// <summary>
        /// Raised when the loop has sent every address, which can come before or after
        /// SearchFinished.
        /// </summary>
        public static event Action AllSearchStarted;

        public static event Action<IPAddress> SearchStartedFor;


        public struct FoundIpInfo
        {
            public string firmwarepackageversion;
            public string serialnumber;
            public string mac;
            public string devtype;
        }

        private static PerformanceCounter mCpuLoad = new PerformanceCounter("Processor", "% Processor Time", "_Total");
        private static float ProcessorLoadGleit_v = 0f;
        /// <summary>
        /// Each read takes a new sample and moves the average by a sixteenth of the difference, so
        /// from 0 a steady 80 gives 5, then about 9.7, and takes dozens of reads to approach 80.
        /// </summary>
        private static float ProcessorLoadGleit
        {
            get
            {
                float a = mCpuLoad.NextValue();
                ProcessorLoadGleit_v = (ProcessorLoadGleit_v * 15.0f / 16.0f) + (a / 16);
                return ProcessorLoadGleit_v;
            }
        }
            
        /// <summary>
        /// Starts true so IsRunning is false until Start; set back by Stop or by the last finished
        /// ping, and checked by the send loop and the callbacks.
        /// </summary>
        private static bool _stop = true;

        public static void Stop()
        {
            _stop = true;
        }

        public static bool IsRunning => !_stop;

        public static void Start()
        {           
            Start(nTimes(GetAdressesToPing(), 3));
        }

        public static void Start(IEnumerable<IPAddress> enumeratorIPs)
        {
            _stop = false;
            _Start(enumeratorIPs);
        }

        /// <summary>
        /// A fresh enumerator per pass re-evaluates a lazy source such as GetAdressesToPing each
        /// time, so interface changes between passes show up; n of 0 or less yields nothing.
        /// </summary>
        public static IEnumerable<T> nTimes<T>(IEnumerable<T> en, int n)
        {
            for (int i = 0; i < n; i++)
            {
                IEnumerator<T> enu = en.GetEnumerator();

                while (enu.MoveNext())
                    yield return enu.Current;
            }
        }

        private static void _Start(IEnumerable<IPAddress> enumeratorIPs)
        {
            if (_stop)
                return;


            Task.Factory.StartNew(() =>
            {
                long pingsToDo = 0;

                // At most 10000 pings are in flight, since finish returns a slot and the loop
                // blocks when none is free; at most 15 TCP probes run at once.
                Semaphore maxPings = new Semaphore(10000, 10000);
                Semaphore maxSockets = new Semaphore(15, 15);

                byte[] buffer = new byte[] { 1, 2, 3 };
                PingOptions po = new PingOptions(10, true);
                foreach (IPAddress ip in enumeratorIPs)
                {
                    if (_stop)
                        return;

                    // Runs once per ping, whatever the outcome. The run that brings the counter of
                    // outstanding pings to zero finishes the search; if the loop has not yet
                    // incremented for the next address, this can happen before all addresses are
                    // sent.
                    Action<bool> finish = (foundIp) =>
                    {
                        if (_stop)
                            return;

                        maxPings.Release();

                        if (foundIp)
                        {
                            try
                            {
                                Device di = null;
                                string version = null;
                                string serialno = "";
                                string mac = "";
                                string type = "";
                                try
                                {
                                    ConnectionManager cm = ConnectionManager.Instance;
                                    // Opens a protocol connection to the same port the socket
                                    // probe just reached.
                                    IProtocolManager pm = cm.GetProtocolManager(ip.ToString(), 21063);
                                    di = new Device(pm);
                                    bool connected = di.Connect(false);
                                    if (connected)
                                    {
                                        version = di.Properties.FirmwareVersion.PackageVersion;
                                        serialno = di.Properties.SerialNumber;
                                        mac = di.Properties.MacAddress;
                                        type = di.Properties.DeviceType;
                                    }
                                }
                                catch
                                {
                                    // An exception leaves version empty rather than null, so the
                                    // event below still fires; a Connect that returns false keeps
                                    // it null and suppresses the event.
                                    version = "";
                                }
                                try
                                {
                                    // Disconnect errors are swallowed so the event and the counter
                                    // update still run.
                                    di?.Disconnect();
                                }
                                catch
                                {

                                }

                                if( version != null)
                                {
                                    IpFound?.Invoke(ip, new FoundIpInfo{ firmwarepackageversion = version, serialnumber=serialno, mac=mac, devtype=type});                                    
                                }
                            }
                            catch
                            {

                            }
                        }


                        if (Interlocked.Decrement(ref pingsToDo) == 0)
                        {
                            _stop = true;
                            SearchFinished?.Invoke();
                        }
                    };

                    Ping p = new Ping();
                    p.PingCompleted += (sender, e) =>
                    {
                        // The Ping is disposed as soon as its result arrives; only the event args
                        // are used afterwards.
                        p.Dispose();
                        // Declared before it is assigned so the lambda can reschedule itself.
                        Action action = null;
                        action = new Action(() =>
                        {
                            if (_stop)
                                return;
                            // A host that did not answer, or a ping that failed, leaves no reply
                            // address to probe and counts as not found.
                            if (e.Error == null && !e.Cancelled && e.Reply?.Status == IPStatus.Success)
                            {
                                // With all 15 socket slots taken, the same check is queued again
                                // as a new task rather than blocking, repeating until a slot
                                // frees.
                                if (!maxSockets.WaitOne(0))
                                {
                                    Task.Factory.StartNew(action, TaskCreationOptions.PreferFairness);
                                    return;
                                }

                                Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                                s.SendTimeout = 500;
                                s.ReceiveTimeout = 500;
                                // Connects to the host that sent the echo reply.
                                IAsyncResult result = s.BeginConnect(new IPEndPoint(e.Reply.Address, 21063), null, null);
                                // The callback runs when the connect attempt completes either way;
                                // Connected is checked so EndConnect runs only after success, and
                                // any exception counts as not found.
                                Task.Factory.FromAsync(result, (ar) =>
                                {
                                    try
                                    {
                                        if (s.Connected)
                                        {
                                            s.EndConnect(ar);
                                            s.Close();
                                            finish(true);
                                        }
                                        else
                                        {
                                            finish(false);
                                        }
                                    }
                                    catch
                                    {
                                        finish(false);
                                    }
                                    finally
                                    {
                                        // Released in finally so every completed probe, found or
                                        // not, frees one of the 15 slots.
                                        s.Close();
                                        maxSockets.Release();
                                    }
                                });
                                return;
                            }
                            else
                            {
                                finish(false);
                            }
                        });
                        action();
                    };

                    // Counted before the ping is sent, so its own callback cannot bring the
                    // counter to zero ahead of time for this address.
                    Interlocked.Increment(ref pingsToDo);
                    
                    maxPings.WaitOne();

                    // Waits in 50 ms steps until the smoothed load drops under 75 percent; each
                    // check also feeds the average.
                    while( true )
                    {
                        if (ProcessorLoadGleit < 75f)
                            break;
                        Thread.Sleep(50);
                    }
                        
                    if (_stop)
                        return;

                    // Timeout 250 ms; PingCompleted fires on reply, timeout or error alike.
                    p.SendAsync(ip, 250, buffer, po, null);

                    SearchStartedFor?.Invoke(ip);
                }

                AllSearchStarted?.Invoke();
            });
        }

        public static IEnumerable<IPAddress> GetAdressesToPingFromRange(IPAddress from, IPAddress to)
        {
            if (from.ToString().Contains('.') && to.ToString().Contains('.'))
            {
                uint fromInt = (uint)(IPAddress.HostToNetworkOrder(from.Address) >> 32);
                uint toInt = (uint)(IPAddress.HostToNetworkOrder(to.Address) >> 32);

                for (long i = fromInt; i <= toInt; i++)
                {
                    // Reverses the conversion: shifting into the high half and swapping back
                    // restores the byte layout IPAddress expects.
                    long newip = IPAddress.HostToNetworkOrder(i << 32);
                    IPAddress ip = new IPAddress(newip);
                    yield return ip;
                }
            }
        }

        /// <summary>
        /// Lazily yields each host of every IPv4 subnet on interfaces that are up and support
        /// multicast, so large subnets are never held in memory.
        /// </summary>
        public static IEnumerable<IPAddress> GetAdressesToPing()
        {
            foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
            {
                IPInterfaceProperties p = n.GetIPProperties();

                if (p.MulticastAddresses.Any() && n.SupportsMulticast && OperationalStatus.Up == n.OperationalStatus)
                {
                    IPv4InterfaceProperties pi = p.GetIPv4Properties();
                    if (pi == null)
                        continue;

                    foreach (UnicastIPAddressInformation ipu in p.UnicastAddresses)
                    {
                        IPAddress ip = ipu.Address;
                        if (!ip.ToString().Contains('.') || ip.ToString() == "127.0.0.1")
                            continue;

                        IPAddress mask = ipu.IPv4Mask;

                        uint subnetMask = (uint)(IPAddress.HostToNetworkOrder(mask.Address) >> 32);
                        uint subnetIp = (uint)(IPAddress.HostToNetworkOrder(ip.Address) >> 32);

                        uint subnet = subnetIp & subnetMask;
                        uint max = (~subnetMask) & 0xffffffff;
                       
                        for (long j = 1; j <= (long)max - 1; j++)
                        {
                            long newip = IPAddress.HostToNetworkOrder((subnet | j) << 32);
                            IPAddress newaddr = new IPAddress(newip);
                            // Skips the interface's own address.
                            if (newaddr.ToString() != ip.ToString())
                            {
                                yield return newaddr;
                            }
                        }
                    }
                }
            }
        }
    }
}
