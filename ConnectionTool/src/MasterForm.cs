/*
 * Runs the main window of the device tool. Devices found by periodic SSDP searches and by a
 * background address scan are merged into a sorted list keyed by IP address. Picking or typing a
 * host starts a chain of background checks: address or DNS resolution, ping, then four TCP ports.
 * After that, parameters are read over port 21062 and shown in the form. The volatile field
 * text2Check holds the current host text, and every background step and UI callback compares its
 * own host string against it, so work begun for an earlier entry stops or leaves the controls
 * alone. Send Configuration, Set Time and the Telnet send button write back to the device, while
 * Update and Remove Permanent Error open further windows for the entered host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TellaTor;
using System.Threading.Tasks;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;

namespace ConnectionTool
{
    public partial class MasterForm: Form
    {

        // CTor
        public MasterForm()
        {
            // The scanner events are static, so a subscription here outlives the form unless
            // MasterForm_FormClosed removes it. The method group can be removed there with a new
            // delegate because delegates for the same method and target compare equal.
            BruteForceDetection.IpFound += new Action<IPAddress, BruteForceDetection.FoundIpInfo>(BruteForceDetection_IpFound);
            // The lambda is stored in enableScanButton so it can be detached on close. It
            // re-enables Scan Network, which button_scanNetwork_Click disables, and clears the
            // scanning tooltip. BeginInvoke moves the control access onto the UI thread whatever
            // thread raises the event.
            BruteForceDetection.SearchFinished += enableScanButton = new Action(() =>
            {
                button_scanNetwork.BeginInvoke(new Action(() =>
                {
                    button_scanNetwork.Enabled = true;
                    errorToolTip.SetToolTip(listBox_Devices, "");
                }));
            });
            // InitializeComponent does not create errorToolTip, so it is built right after. The
            // handlers above reach it only when the scanner raises its events.
            InitializeComponent();
            errorToolTip = new System.Windows.Forms.ToolTip();
            errorToolTip.ShowAlways = true;
            // ShowAlways shows the tooltip even while the form is inactive, and AutoPopDelay hides
            // it after 5000 ms.
            errorToolTip.AutoPopDelay = 5000;

            // Shows the address being scanned as the list's tooltip. The SearchFinished handler
            // clears it again; the lambda is kept in showScannedAddress for removal on close.
            BruteForceDetection.SearchStartedFor += showScannedAddress = new Action<IPAddress>((IPAddress ip) =>
            {
                listBox_Devices.BeginInvoke(new Action(() =>
                {
                    errorToolTip.SetToolTip(listBox_Devices, "Scanning for " + ip.ToString());
                }));
            });
        }

        /// <summary>
        /// Turns a scanner hit into the same shape as an SSDP reply, so both sources go through
        /// UpdateListBasedOnNewInternetInfo. A packet is built whose LOCATION holds the address,
        /// and the device type is chosen from the first character of the firmware package version.
        /// </summary>
        private void BruteForceDetection_IpFound(IPAddress ip, BruteForceDetection.FoundIpInfo info)
        {
            var packet = new TellaTor.SsdpReceiver.SSDPPacket();
            packet.LOCATION = string.Format("LOCATION:http://{0}:80\r\n", ip.ToString());
            string deviceType = "?";
            string application = "?";
            // A version starting with '3' is listed as PvInverter and one starting with '4' as
            // PvHeater. Any other first character leaves both type and application as "?".
            if (info.firmwarepackageversion[0]=='3')
            {
                deviceType = "PvInverter";
                application = "Application";

            }
            if (info.firmwarepackageversion[0]=='4')
            {
                deviceType = "PvHeater";
                application = "Application";

            }
            // The uuid is empty for scanner hits; the list matches entries by IP, not by uuid.
            this.UpdateListBasedOnNewInternetInfo(string.Empty,deviceType,application, packet);
        }

        /// <summary>
        /// One entry of listBox_Devices. The ListBox shows ToString, and since the list is Sorted,
        /// entries are ordered by that text, which starts with the IP.
        /// </summary>
        private class DeviceInfo
        {
            
            /// <summary>
            /// The latest packet for this device. Its LOCATION is the only source of the entry's
            /// address.
            /// </summary>
            public TellaTor.SsdpReceiver.SSDPPacket packet;
            public string uuid;
            public string deviceType;
            public string application;

            /// <summary>
            /// The Telnet property dictionary. It stays null until the background read in
            /// UpdateListBasedOnNewInternetInfo finishes.
            /// </summary>
            public IDictionary<string, string> Properties;
            /// <summary>
            /// Filled by the background read over port 21063, or set to "error" when that read
            /// throws.
            /// </summary>
            public string SerialNumber;
            public string FwVersion;

            /// <summary>
            /// Recomputed on each access from packet.LOCATION, so replacing packet can change the
            /// entry's address. It gives IPAddress.None when no part of LOCATION parses.
            /// </summary>
            public IPAddress IPAddress
            {
                get
                {
                    return (LOCATION2IP(packet.LOCATION));
                }
            }
            /// <summary>
            /// Gives the dotted address, or "Unknown IP:" plus the raw LOCATION when no address
            /// could be parsed. This text is also what gets written into textBox_DeviceName.
            /// </summary>
            public string Ip()
            {
                IPAddress A = IPAddress;
                if (A == IPAddress.None)
                {
                    return "Unknown IP:" + packet.LOCATION;
                }
                return A.ToString();
            }
            public override string ToString()
            {
                string result = Ip() + " " + deviceType;

                if (!string.IsNullOrEmpty(SerialNumber))
                {
                    result = result + " SN:" + SerialNumber;
                }
                else
                {
                    result += " SN:?";
                }

                // The application name is added only for bootloader entries, so running
                // applications and bootloaders at the same address are still told apart in the
                // list.
                if (application.Equals("Bootloader", StringComparison.InvariantCultureIgnoreCase))
                {
                    result = result + " " + application;
                }
                string MAC = "";
                if (Properties != null)
                {
                   // TryGetValue sets MAC to null when the key is absent, which is why the null
                   // check follows before ToUpper.
                   Properties.TryGetValue("MAC_Address", out MAC);
                    if(MAC== null)
                        MAC = "";
                    MAC = MAC.ToUpper();
                }
                return result + " MAC:" + MAC + " FW:" + FwVersion;
            }
        }

        /// <summary>
        /// This property must be assigned before the form loads. MasterForm_Load and DoDiscover
        /// call it without a null check.
        /// </summary>
        internal SsdpReceiver ssdp { get; set; }
        /// <summary>
        /// Substrings checked against each SSDP packet's NT header. Packets whose NT contains none
        /// of these four type strings are ignored.
        /// </summary>
        readonly string[] KnownDevices = new[] { "oblatix.com:PvHeater:Bootloader", "oblatix.com:PvHeater:Application", "oblatix.com:PvInverter:Bootloader", "oblatix.com:PvInverter:Application"};
        /// <summary>
        /// The host text currently in textBox_DeviceName. It is written on the UI thread and read
        /// from pool threads, which is why it is volatile. Each async step carries its own copy and
        /// compares it with this field.
        /// </summary>
        private volatile string text2Check = string.Empty;

        /// <summary>
        /// The designer sets this timer to 10000 ms, so an SSDP search goes out every ten seconds
        /// while the form is open.
        /// </summary>
        private void timer_autoDiscover_Tick(object sender, EventArgs e)
        {
            DoDiscover();
        }

        public void DoDiscover()
        {
            ssdp.Search();
        }

        private void MasterForm_Load(object sender, EventArgs e)
        {
            ssdp.NotifyPacketReceived += new Action<SsdpReceiver.SSDPPacket>(ssdp_NotifyPacketReceived);
            IPAddress[] iplist = System.Configuration.ConfigurationManager.AppSettings["StartupScanAddresses"].Split(',').Select(IPAddress.Parse).ToArray();
            // Wait 5000 first, then wait for any running search to end. Restarting from
            // SearchFinished repeats the scan of the configured addresses for as long as the
            // form is open.
            Action startBFD = new Action(()=>{
                Thread.Sleep(5000);
                while(BruteForceDetection.IsRunning){
                    Thread.Sleep(5000);
                }
                // Scans only the configured addresses. Scan Network calls Start without arguments
                // instead.
                BruteForceDetection.Start(iplist);
            });
            // Runs on a pool thread so the sleeps and the wait on IsRunning never block the UI.
            Task.Factory.StartNew(startBFD);
            // Each restart starts a fresh task from the same startBFD action. The lambda is kept
            // in restartStartupScan so MasterForm_FormClosed can detach it.
            BruteForceDetection.SearchFinished += restartStartupScan = new Action(() => {
                Task.Factory.StartNew(startBFD);
            });
            // Searches at once instead of waiting ten seconds for the first timer tick.
            DoDiscover();
        }

        /// <summary>
        /// Stops the scanner first, then removes every handler this form added to the static
        /// scanner events and to the SSDP receiver.
        /// </summary>
        private void MasterForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            BruteForceDetection.Stop();
            ssdp.NotifyPacketReceived -= new Action<SsdpReceiver.SSDPPacket>(ssdp_NotifyPacketReceived);
            BruteForceDetection.IpFound -= new Action<IPAddress, BruteForceDetection.FoundIpInfo>(BruteForceDetection_IpFound);
            BruteForceDetection.SearchFinished -= enableScanButton;
            BruteForceDetection.SearchFinished -= restartStartupScan;
            BruteForceDetection.SearchStartedFor -= showScannedAddress;
        }

        // The scanner's lambda handlers, kept so that closing the form can remove them.
        Action enableScanButton, restartStartupScan;
        Action<IPAddress> showScannedAddress;

        /// <summary>
        /// Splits LOCATION on ':' and '/' and returns the first part that parses as an address, or
        /// IPAddress.None. A null LOCATION throws inside the try and also ends in None. Because a
        /// bare number such as "80" also parses, the address has to come before the port in the
        /// text.
        /// </summary>
        static IPAddress LOCATION2IP(string LOCATION)
        {
            try
            {
                string[] splits = LOCATION.Split(':', '/');
                foreach (string S in splits)
                {
                    IPAddress A;
                    if (IPAddress.TryParse(S, out A))
                    {
                        return A;
                    }
                }
            }
            catch
            {
            }
            return IPAddress.None;
        }

        /// <summary>
        /// Adds or updates the list entry for a packet's address. The body is posted with
        /// BeginInvoke, so every change to the list items runs on the UI thread in the order the
        /// calls arrive.
        /// </summary>
        private void UpdateListBasedOnNewInternetInfo(string uuid, string deviceType, string application, SsdpReceiver.SSDPPacket packet)
        {
            Action mainAction = new Action(delegate()
            {
                {
                    DeviceInfo device = listBox_Devices.Items.Cast<DeviceInfo>().FirstOrDefault(i => i.IPAddress.ToString() == LOCATION2IP(packet.LOCATION).ToString());
                    if (device == null)
                    {
                        device = new DeviceInfo() { uuid = uuid, packet = packet, deviceType = deviceType, application = application };
                        listBox_Devices.Items.Add(device);

                        // The Telnet property request starts at once; readDeviceInfo runs when it
                        // completes.
                        var p = Telnet.GetProperties(device.IPAddress);

						// Runs after the Telnet request. It opens a connection on port 21063, the
						// port named TCP/RTP in CheckOpenPorts, reads the serial number and
						// firmware version, and disconnects. If that throws, the serial number
						// becomes "error" and the connection is closed quietly.
						System.Action<System.Threading.Tasks.Task<System.Collections.Generic.IDictionary<string, string>>> readDeviceInfo = new System.Action<System.Threading.Tasks.Task<System.Collections.Generic.IDictionary<string, string>>> (
							(Task<IDictionary<string,string>> propTask) => {
                                    ComDLL.Device.Device comDevice = null;
                                    try
                                    {

                                        ComDLL.Device.ConnectionManager cm = ComDLL.Device.ConnectionManager.Instance;
                                        ComDLL.Device.IProtocolManager protocolManager = cm.GetProtocolManager(device.IPAddress.ToString(), 21063);

                                        comDevice = new ComDLL.Device.Device(protocolManager);
                                        comDevice.Connect(false);
                                        string SN = comDevice.Properties.SerialNumber;
                                        string FW = comDevice.Properties.FirmwareVersion.PackageVersion;
                                        comDevice.Disconnect();

                                        // These fields are set off the UI thread. They appear in
                                        // the list only after the remove and add below.
                                        device.SerialNumber = SN;
                                        device.FwVersion = FW;

                                    }
                                    catch
                                    {
                                        device.SerialNumber = "error";
                                        try { comDevice?.Disconnect(); } catch { }

                                    }
								device.Properties = propTask.Result;
								// Removing and re-adding the entry makes the sorted ListBox read
								// ToString again and place the entry by its new text. Removing a
								// selected entry clears the selection; the selection handler
								// ignores null, so the host text stays as it is.
								listBox_Devices.BeginInvoke (new Action (() => {
										listBox_Devices.Items.Remove (device);
										listBox_Devices.Items.Add (device);
								}));
							});
                        p.ContinueWith(readDeviceInfo);

                        // Only the first device found while the host box is empty is filled in and
                        // selected. Setting Text raises TextChanged, which starts
                        // CheckStringForConnection for that address.
                        if (textBox_DeviceName.Text == null || textBox_DeviceName.Text.Length <= 0)
                        {
                            textBox_DeviceName.Text = device.Ip();
                            listBox_Devices.SelectedItem = device;
                        }
                    }
                    else
                    {
                        // A known address keeps its entry and gets the newer packet, type and
                        // application. Its shown text changes only the next time the entry is
                        // removed and re-added.
                        device.packet = packet;
                        device.deviceType = deviceType;
                        device.application = application;

                    }
                }

            });
            listBox_Devices.BeginInvoke(mainAction);
        }

        /// <summary>
        /// Handles SSDP notifications. Packets of unknown types, or with a USN that does not give a
        /// uuid, are dropped. Any exception, such as a null NT or USN, is swallowed, so one bad
        /// packet cannot stop later ones.
        /// </summary>
        void ssdp_NotifyPacketReceived(SsdpReceiver.SSDPPacket packet)
        {
            try
            {
                // only check for the device types, if the device type is not within our known devices, ignore the packet
                if (KnownDevices.Any(s => packet.NT.Contains(s)))
                {
                    // initialize variables
                    string uuidString = string.Empty;
                    string deviceTypeString = string.Empty;
                    string applicationString = string.Empty;

                    // msg.USN = "uuid:0000-1111-2222-3333-445566677788::upnp:rootdevice"
                    string[] USNsplits = packet.USN.Split(':');

                    // A USN such as "uuid:1-2::d:PvHeater:Bootloader" splits into six parts,
                    // giving uuid "1-2", type "PvHeater" and application "Bootloader". The
                    // rootdevice form in the comment above has only five parts, so it yields no
                    // uuid and is skipped.
                    if ((USNsplits.Length >= 6) && (USNsplits[0].Equals("uuid", StringComparison.InvariantCultureIgnoreCase)) && (USNsplits[1].Contains('-')))
                    {
                        uuidString = USNsplits[1];
                        deviceTypeString = USNsplits[4];
                        applicationString = USNsplits[5];
                    }

                    // if the uuid couldn't be found, the packet cannot be assigned to a device. Return.
                    if (uuidString == string.Empty) return;

                    UpdateListBasedOnNewInternetInfo(uuidString, deviceTypeString, applicationString, packet);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the chosen entry's address into the host box. From there TextChanged starts the
        /// connection checks.
        /// </summary>
        private void listBox_Devices_SelectedValueChanged(object sender, EventArgs e)
        {
            DeviceInfo info = listBox_Devices.SelectedItem as DeviceInfo;
            if (info != null)
            {
                textBox_DeviceName.Text = info.Ip();
            }
        }

        /// <summary>
        /// Hides the status label on the UI thread, but only if the host text still equals
        /// checkstring, so a check for an older entry cannot hide a newer status. BeginInvoke
        /// throws when the control has no handle, for example once the form is gone, and the catch
        /// drops that case.
        /// </summary>
        void DisableLabel_DeviceNameError(string checkstring)
        {
            try
            {
                textBox_DeviceName.BeginInvoke(new Action(() =>
                {
                    if (text2Check == checkstring)
                    {
                        label_DeviceNameError.Visible = false;
                    }
                }));
            }
            catch
            {
            }
        }
        /// <summary>
        /// Shows a status text in label_DeviceNameError, with the same host-text gate as
        /// DisableLabel_DeviceNameError.
        /// </summary>
        void SetLabel_DeviceNameError(string checkString, string text)
        {
            try
            {
                textBox_DeviceName.BeginInvoke(new Action(() =>
                {
                    if (text2Check == checkString)
                    {
                        label_DeviceNameError.Text = text;
                        label_DeviceNameError.Visible = true;
                    }
                }));
            }
            catch
            {
            }
        }
        /// <summary>
        /// Starts the chain that connects to the entered host. checkipTask resolves the text, then
        /// checkForPingAction pings, then CheckOpenPorts tries four TCP ports. After that,
        /// LoadTelnetData and, through CheckOpenPortsResult, LoadParametersInToForm run. If any
        /// step fails, the later steps never start.
        /// </summary>
        void CheckStringForConnection(string checkString)
        {
            // Every lambda below captures ip. checkipTask writes the resolved address into it
            // before the ping and port steps read it.
            IPAddress ip = IPAddress.IPv6Any;

            var checkipTask = Task.Factory.StartNew<bool>(() =>
            {
                SetLabel_DeviceNameError(checkString, "Checking IP...");
                if (checkString.Split('.').Length > 3 && IPAddress.TryParse(checkString, out ip))
                {
                    DisableLabel_DeviceNameError(checkString);
                    return true;
                }
                // check DNS
                SetLabel_DeviceNameError(checkString, "Resolving DNS-Name...");
                // The half-second pause followed by the host-text check means fast typing does not
                // start a DNS lookup for every keystroke. A changed text returns false without a
                // status message.
                Thread.Sleep(500);
                if (text2Check == checkString)
                {
                    try
                    {
                        IPHostEntry host = (System.Net.Dns.GetHostEntry(checkString));
                        // The first address returned is used, whatever its family. The socket in
                        // CheckOpenPorts is built with ip.AddressFamily to match.
                        if (host.AddressList.Length > 0)
                        {
                            ip = host.AddressList[0];
                            DisableLabel_DeviceNameError(checkString);
                            return true;
                        }
                    }
                    catch
                    {
                        SetLabel_DeviceNameError(checkString, "Not a DNS-Name, Not an IP-Adressformat.");

                    }
                }

                return false;
            });

            // Reads the Telnet properties and fills the bootloader fields, a group the designer
            // hides. The DHCP, IP, Subnet and Gateway keys must exist; a missing key throws inside
            // the try and leaves the group partly filled.
            Func<bool> LoadTelnetData = () =>
            {
                SetLabel_DeviceNameError(checkString, "Loading Data...");
                if (checkString != text2Check)
                {
                    return false;
                }
                var telPropGetTask = Telnet.GetProperties(ip);
                // Blocks this pool thread until the Telnet request ends.
                telPropGetTask.Wait();

                if (telPropGetTask.Result == null)
                {
                    return false;
                }

                groupBox_TelNetParameters.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (checkString != text2Check) return;
                        // This is the only place groupBox_Actions.Tag is set.
                        // button_sendTelnetParameters_Click sends to the address stored by the
                        // last load that got this far.
                        groupBox_Actions.Tag = ip;
                        IDictionary<string, string> dictionary = telPropGetTask.Result;
                        checkBox_DHCP.Checked = dictionary["DHCP"].ToLower().StartsWith("enable");

                        textBox_staticIP.Text = dictionary["IP"].ToLower();
                        textBox_Subnetmask.Text = dictionary["Subnet"].ToLower();
                        textBox_Gateway.Text = dictionary["Gateway"].ToLower();
                        groupBox_TelNetParameters.Tag = dictionary;
                        groupBox_TelNetParameters.Enabled = true;
                    }
                    catch { }
                }));
                DisableLabel_DeviceNameError(checkString);
                return false;
            };


            // Each ping carries a three-byte payload, with a TTL of 10 and fragmentation
            // forbidden.
            Byte[] pingBuffer = new Byte[] { 1,2,3 };
            PingOptions pingoptions = new PingOptions(10, true);

            // Carries the port result to the continuation at the end of the method, which loads
            // the parameters. It is completed exactly once on each path through CheckOpenPorts. If
            // the ping never succeeds, it is never completed and no load happens.
            var CheckOpenPortsResult = new TaskCompletionSource<bool>();
            Func<bool> CheckOpenPorts = () =>
            {
                if (checkString != text2Check)
                {
                    CheckOpenPortsResult.SetResult(false);
                    return false;
                }
                // The ports are tried in this order, and the first one that refuses a connection
                // ends the loop.
                ushort[] Ports = new ushort[] { 21062,21063,21, 23 };
                string[] Names = new string[] { "TCP/USS", "TCP/RTP", "FTP", "Telnet" };
                SetLabel_DeviceNameError(checkString, "Checking ports...");
                for (int i = 0; i < Ports.Length; ++i)
                {
                    // Remove Permanent Error and Set Time are enabled once port 21062 has
                    // connected, before 21063 is tried. Invoke blocks until the UI thread has run
                    // the change.
                    if (i == 1) // TCP/RTP
                    {
                        button_888.Invoke(new Action(() => { button_888.Enabled = true; button_SetTime.Enabled = true; }));
                    }
                    // Update is enabled once 21062 and 21063 have connected, before the FTP port
                    // is tried. So a host that fails only on FTP or Telnet still gets all three
                    // buttons but no parameter load.
                    if (i == 2) // FTP
                    {
                        button_update.Invoke(new Action(() => button_update.Enabled = true));
                    }

                    ushort port = Ports[i];
                    string portName = Names[i];
                    SetLabel_DeviceNameError(checkString, "Checking " + portName + "...");
                    try
                    {
                        // A blocking connect that is closed at once. Success only shows that the
                        // port accepts connections.
                        using (System.Net.Sockets.Socket socket = new System.Net.Sockets.Socket(ip.AddressFamily, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp))
                        {
                            socket.Connect(new IPEndPoint(ip, port));
                        }
                    }
                    catch (Exception)
                    {
                        SetLabel_DeviceNameError(checkString, Names[i] + " failed");
                        CheckOpenPortsResult.SetResult(false);
                        return false;
                    }
                    DisableLabel_DeviceNameError(checkString);
                }
                // Reached only when all four ports connected. The Telnet data loads in parallel
                // with the parameter load that the result below triggers.
                Task.Factory.StartNew<bool>(LoadTelnetData); // Optional!!
                CheckOpenPortsResult.SetResult(true);
                return true;
            };

            // Declared first as null so the lambda can start itself again for a retry.
            Action checkForPingAction = null;
            checkForPingAction = new Action(delegate()
            {
                try
                {
                    SetLabel_DeviceNameError(checkString, "Checking Connection...");
                    var pingSender = new Ping();
                    pingSender.PingCompleted += new PingCompletedEventHandler((object o, PingCompletedEventArgs ee) =>
                    {
                        pingSender.Dispose();
                        // A ping that failed has no reply; like a send that throws, it is not
                        // repeated.
                        bool replied = ee.Error == null && ee.Reply != null;
                        // A successful reply moves on to the port checks on a new task.
                        if (replied && ee.Reply.Status == IPStatus.Success)
                        {
                            Task.Factory.StartNew<bool>(CheckOpenPorts);
                            return;
                        }
                        // A timeout or unreachable status leaves "Device not reachable" shown,
                        // still gated on the host text.
                        SetLabel_DeviceNameError(checkString, "Device not reachable");
                        if (replied && checkString == text2Check)
                        {
                            // An unanswered ping starts a new ping for as long as the input is
                            // unchanged. The device is polled until it answers or the user types
                            // something else.
                            Task.Factory.StartNew(checkForPingAction);
                        }
                    });
                    // Waits up to 250 ms for the reply; the result arrives through PingCompleted
                    // above.
                    pingSender.SendAsync(ip, 250, pingBuffer, pingoptions, null);
                }
                catch
                {
                    SetLabel_DeviceNameError(checkString, "Device not reachable");
                }
            });

            // The ping chain starts only when checkipTask produced an address.
            checkipTask.ContinueWith((ipTask) =>
            {
                if (ipTask.Result)
                {
                    checkForPingAction.Invoke();
                }
            });

            // LoadParametersInToForm returns an unstarted task, so Start is needed here. It is
            // given the typed host text rather than the resolved address.
            CheckOpenPortsResult.Task.ContinueWith(portsTask =>
            {
                if (portsTask.Result)
                {
                    LoadParametersInToForm(checkString).Start();
                }
            });
        }

        /// <summary>
        /// Every edit records the new text, disables all configuration groups and device buttons,
        /// and starts a fresh check chain. Older chains may keep running, but their gated updates
        /// no longer touch the form. The groups are enabled again only by the loads that succeed
        /// for this text.
        /// </summary>
        private void textBox_DeviceName_TextChanged(object sender, EventArgs e)
        {
            text2Check = textBox_DeviceName.Text;
            groupBox_TelNetParameters.Enabled = false;
            groupBox_Actions.Enabled = false;
            groupBox_1000.Enabled = false;
            groupBox_oneString.Enabled = false;
            groupBox_Relais.Enabled = false;
            groupBox_enableSwitch.Enabled = false;
            groupBox_APP_IP.Enabled = false;
            groupBox_FloatThrough.Enabled = false;
            button_update.Enabled = false;
            button_888.Enabled = false;
            button_SetTime.Enabled = false;
            CheckStringForConnection(text2Check);
        }

        /// <summary>
        /// Sends four Telnet commands one after another, each started when the previous task
        /// completes. Each reply is appended to the debug box, which the designer hides, through a
        /// scheduler bound to the UI thread.
        /// </summary>
        private void button_sendTelnetParameters_Click(object sender, EventArgs e)
        {
            System.Threading.Tasks.TaskScheduler context = System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext();

            textBox_Debug.Text = "";
            IPAddress ip = groupBox_Actions.Tag as IPAddress;
            // The values are read here, on the UI thread; the continuations run on pool threads.
            string subnet = textBox_Subnetmask.Text, gateway = textBox_Gateway.Text;
            bool dhcp = checkBox_DHCP.Checked;
            // The static IP text is read directly here, since this line still runs on the UI
            // thread.
            var t = Telnet.DoCommand(ip, "set IP " + textBox_staticIP.Text);
            t.ContinueWith((task) => { textBox_Debug.Text += (task.Result); }, context);
            // ContinueWith without options runs whether the previous command succeeded or failed,
            // so a failed command does not stop the following ones.
            t.ContinueWith((task) =>
            {
                var t2 = Telnet.DoCommand(ip, "set Subnet " + subnet);
                t2.ContinueWith((t2task) => { textBox_Debug.Text += (t2task.Result); }, context);
                t2.ContinueWith((t2task) =>
                {
                    var t3 = Telnet.DoCommand(ip, "set Gateway " + gateway);
                    t3.ContinueWith((t3task) => { textBox_Debug.Text += (t3task.Result); }, context);
                    t3.ContinueWith((t3task) =>
                    {
                        Task<string> t4 = Telnet.DoCommand(ip, "set DHCP " + (dhcp ? "enable" : "disable"));
                        t4.ContinueWith((t4task) => { textBox_Debug.Text += (t4task.Result); }, context);
                    });

                });
            });

        }

        /// <summary>
        /// Each value change re-checks the hint and the power-threshold order.
        /// </summary>
        private void numericUpDown_1000_ValueChanged(object sender, EventArgs e)
        {
            this.EnsureCorrectView();
        }

        private void numericUpDown_1041_0_ValueChanged(object sender, EventArgs e)
        {
            this.EnsureCorrectView();
        }

        private void numericUpDown_1041_1_ValueChanged(object sender, EventArgs e)
        {
            this.EnsureCorrectView();
        }


        /// <summary>
        /// Shows the drinking-water hint when either the switch-off temperature or the
        /// float-through output temperature is above 60. It also keeps the lower power threshold
        /// below the upper. For example, with the upper at 500, a lower of 500 becomes 499. Setting
        /// it raises ValueChanged again, and that second pass finds 499 below 500 and stops.
        /// </summary>
        private void EnsureCorrectView()
        {
            if (this.numericUpDown_1000.Value > 60 || this.numericUpDown_1647.Value>60)
            {
                label_1000_hint.Visible = true;
            }
            else
            {
                label_1000_hint.Visible = false;
            }

            if (this.numericUpDown_1041_0.Value >= this.numericUpDown_1041_1.Value)
            {
                this.numericUpDown_1041_0.Value = numericUpDown_1041_1.Value - 1;
            }
        }

        /// <summary>
        /// Builds an unstarted task that connects to the host on port 21062 and reads three
        /// parameter sets, each in its own try. A flag per set records whether every read in it
        /// succeeded. The UI callback then fills and enables only the sets that were read.
        /// </summary>
        System.Threading.Tasks.Task LoadParametersInToForm(string ipAddress)
        {
            Action action = new System.Action(() =>
                {
					try
					{
                        ComDLL.Device.ConnectionManager cm = ComDLL.Device.ConnectionManager.Instance;
                        ComDLL.Device.IProtocolManager protocolManager = cm.GetProtocolManager(0,ipAddress, 21062);
                        ComDLL.Device.Device device = new ComDLL.Device.Device(protocolManager);
                        try
                        {
                            bool pvheaterparams = false;
                            bool ipparams = false;
                            device.Connect(false);

                            ComDLL.Device.DeviceParameters.ParameterValue pv1040_0 = null;
							ComDLL.Device.DeviceParameters.ParameterValue pv = null;
							byte pv1043_0 = 0;
							byte pv1644_0 = 0;
							ComDLL.Device.DeviceParameters.ParameterValue pv1041_1 = null;
							ComDLL.Device.DeviceParameters.ParameterValue pv1041_0 = null;
							ComDLL.Device.DeviceParameters.ParameterValue pv1042_1 = null;
							ComDLL.Device.DeviceParameters.ParameterValue pv1042_0 = null;
                            // The form's 1000 and 104x controls show device parameters 1600 and
                            // 164x. If any read in this block throws, pvheaterparams stays false
                            // and none of these controls are touched, even for values already
                            // read.
                            try
                            {
								pv1040_0 = device.Parameters.GetParameterValue(1640, 0); // preferred function relais 1
                                pv1043_0 = Convert.ToByte(device.Parameters.GetParameterValue(1643, 0).Value); // enable Switch
                                pv1644_0 = Convert.ToByte(device.Parameters.GetParameterValue(1644, 0).Value); // one string
								pv = device.Parameters.GetParameterValue(1600, 0); // WATER_TEMP_SWITCH_OFF
                                pv1041_1 = device.Parameters.GetParameterValue(1641, 1); // POWER_LOW_DEACT 
                                pv1041_0 = device.Parameters.GetParameterValue(1641, 0); // POWER_LOW_ACT
                                pv1042_1 = device.Parameters.GetParameterValue(1642, 1); // TEMP_LOW_DEACT
                                pv1042_0 = device.Parameters.GetParameterValue(1642, 0); // TEMP_LOW_ACT
                                pvheaterparams = true;
                            }
                            catch
                            {
                            }

                            byte[] pv_410 = new byte[] { 0, 0, 0, 0 };
                            byte[] pv_411 = new byte[] { 0, 0, 0, 0 };
                            byte[] pv_414 = new byte[] { 0, 0, 0, 0 };
                            byte pv_417 = 0;
                            // Parameter 417 is the DHCP flag. Parameters 410, 411 and 414 are the
                            // four octets of address, subnet mask and gateway, read as bytes.
                            try
                            {
                                pv_417 = Convert.ToByte(device.Parameters.GetParameterValue(417, 0).Value); // DHCP
                                pv_410[0] = Convert.ToByte(device.Parameters.GetParameterValue(410, 0).Value); // IP0
                                pv_410[1] = Convert.ToByte(device.Parameters.GetParameterValue(410, 1).Value); // IP1
                                pv_410[2] = Convert.ToByte(device.Parameters.GetParameterValue(410, 2).Value); // IP2
                                pv_410[3] = Convert.ToByte(device.Parameters.GetParameterValue(410, 3).Value); // IP3
                                pv_411[0] = Convert.ToByte(device.Parameters.GetParameterValue(411, 0).Value); // IP0
                                pv_411[1] = Convert.ToByte(device.Parameters.GetParameterValue(411, 1).Value); // IP1
                                pv_411[2] = Convert.ToByte(device.Parameters.GetParameterValue(411, 2).Value); // IP2
                                pv_411[3] = Convert.ToByte(device.Parameters.GetParameterValue(411, 3).Value); // IP3
                                pv_414[0] = Convert.ToByte(device.Parameters.GetParameterValue(414, 0).Value); // IP0
                                pv_414[1] = Convert.ToByte(device.Parameters.GetParameterValue(414, 1).Value); // IP1
                                pv_414[2] = Convert.ToByte(device.Parameters.GetParameterValue(414, 2).Value); // IP2
                                pv_414[3] = Convert.ToByte(device.Parameters.GetParameterValue(414, 3).Value); // IP3
                                ipparams = true;
                            }
                            catch
                            {
                            }
                            // Float-through values are applied only when both 1646 and 1647 were
                            // read. The initial values here never reach the form on their own.
                            bool enable1646 = false;
							bool par1646switchedOn = true;
							float par1647 = 60;
							try{
							par1646switchedOn = Convert.ToByte(device.Parameters.GetParameterValue(1646,0).Value) != 0;
							par1647 = Convert.ToSingle(device.Parameters.GetParameterValue(1647,0).Value);
							enable1646 = true;
							}catch{}

                            // Posted to the UI thread. It returns without changes if the host text
                            // has changed since this load began.
                            this.groupBox_Actions.BeginInvoke(new Action(() =>
                                {
									if(text2Check != ipAddress){
										return;
									}
                                    if (pvheaterparams)
                                    {
                                        // Clamps into the control's range, because
                                        // NumericUpDown.Value throws outside Minimum and Maximum.
                                        // A device value of 85 becomes Min(85, 80) = 80, then
                                        // Max(80, 20) = 80.
                                        numericUpDown_1000.Value = Math.Max(Math.Min(Convert.ToDecimal(pv.Value), numericUpDown_1000.Maximum), numericUpDown_1000.Minimum);
                                        // The upper power threshold is set before the lower
                                        // because each set runs EnsureCorrectView. With the upper
                                        // still at 500, a device lower of 600 would be cut to 499.
                                        // Setting the upper to 800 first lets 600 stand.
                                        numericUpDown_1041_1.Value = Math.Max(Math.Min(Convert.ToDecimal(pv1041_1.Value), numericUpDown_1041_1.Maximum), numericUpDown_1041_1.Minimum);
                                        numericUpDown_1041_0.Value = Math.Max(Math.Min(Convert.ToDecimal(pv1041_0.Value), numericUpDown_1041_0.Maximum), numericUpDown_1041_0.Minimum);
                                        numericUpDown_1042_1.Value = Math.Max(Math.Min(Convert.ToDecimal(pv1042_1.Value), numericUpDown_1042_1.Maximum), numericUpDown_1042_1.Minimum);
                                        numericUpDown_1042_0.Value = Math.Max(Math.Min(Convert.ToDecimal(pv1042_0.Value), numericUpDown_1042_0.Maximum), numericUpDown_1042_0.Minimum);
                                        // Maps the relay function to one of six radio buttons. A
                                        // value outside 0 to 5 leaves the previous selection in
                                        // place.
                                        int relaisFunction = Convert.ToInt32(pv1040_0.Value);
                                        switch (relaisFunction)
                                        {
                                            case 0:
                                                radioButton_1040_0.Checked = true;
                                                break;
                                            case 1:
                                                radioButton_1040_1.Checked = true;
                                                break;
                                            case 2:
                                                radioButton_1040_2.Checked = true;
                                                break;
                                            case 3:
                                                radioButton_1040_3.Checked = true;
                                                break;
                                            case 4:
                                                radioButton_1040_4.Checked = true;
                                                break;
                                            case 5:
                                                radioButton_1040_5.Checked = true;
                                                break;
                                        }
                                        this.checkBox_enableSwitch.Checked = (pv1043_0 > 0);
                                        this.checkBox_oneString.Checked = (pv1644_0>0);
                                        groupBox_1000.Enabled = true;
                                        groupBox_oneString.Enabled = true;
                                        groupBox_enableSwitch.Enabled = true;
                                        groupBox_Relais.Enabled = true;
                                    }
                                    if (ipparams)
                                    {
                                        checkBox_417.Checked = (pv_417 > 0);
                                        textBox_410.Text = pv_410[0].ToString() + "." + pv_410[1].ToString() + "." + pv_410[2].ToString() + "." + pv_410[3].ToString();
                                        textBox_411.Text = pv_411[0].ToString() + "." + pv_411[1].ToString() + "." + pv_411[2].ToString() + "." + pv_411[3].ToString();
                                        textBox_414.Text = pv_414[0].ToString() + "." + pv_414[1].ToString() + "." + pv_414[2].ToString() + "." + pv_414[3].ToString();
                                        groupBox_APP_IP.Enabled = true;
                                    }
                                    // Enabled once the connect succeeded, even when neither the
                                    // heater set nor the IP set could be read.
                                    groupBox_Actions.Enabled = true;
                                    if (enable1646)
                                    {
                                        this.checkBox_1646.Checked = par1646switchedOn;
                                        this.numericUpDown_1647.Value = Math.Max(Math.Min((decimal)par1647, numericUpDown_1647.Maximum), numericUpDown_1647.Minimum);
                                        groupBox_FloatThrough.Enabled = true;
                                    }
                                }));

                            // The callback only uses values already copied into locals, so the
                            // connection can close before it runs.
                            device.Disconnect();
                        }
                        catch
                        {
                            try
                            {
                                device.Disconnect();
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                });

            // Returned unstarted; the caller must call Start.
            return new System.Threading.Tasks.Task(action);
        }

        /// <summary>
        /// Copies all control values on the UI thread, then writes them to the device on a pool
        /// task. All three address boxes are parsed even when the IP group will not be sent. An
        /// empty or malformed box shows "ERROR: Incorrect Parameters" and nothing is sent.
        /// </summary>
        private void button_sendValues_Click(object sender, EventArgs e)
        {
            this.SetLabel_DeviceNameError(this.text2Check, "Sending values");

            try
            {
                var sendIp = groupBox_APP_IP.Enabled;
                byte[] pv_410 = System.Net.IPAddress.Parse(this.textBox_410.Text).GetAddressBytes();
                byte[] pv_411 = System.Net.IPAddress.Parse(this.textBox_411.Text).GetAddressBytes();
                byte[] pv_414 = System.Net.IPAddress.Parse(this.textBox_414.Text).GetAddressBytes();
                byte pv_417 = this.checkBox_417.Checked ? (byte)1 : (byte)0;
                byte pv_1043_0 = this.checkBox_enableSwitch.Checked ? (byte)1 : (byte)0;
                byte pv_1644_0 = this.checkBox_oneString.Checked ? (byte)1 : (byte)0;


                var sendPvHeater = groupBox_1000.Enabled;
                var pv_1000 = this.numericUpDown_1000.Value;
                // Turns the checked radio button into the relay function number, with 0 when none
                // is checked.
                var pv_1040 = radioButton_1040_0.Checked ? 0 : radioButton_1040_1.Checked ? 1 : radioButton_1040_2.Checked ? 2 : radioButton_1040_3.Checked ? 3 : radioButton_1040_4.Checked ? 4 : radioButton_1040_5.Checked ? 5 : 0;
                var pv_1041_0 = this.numericUpDown_1041_0.Value;
                var pv_1041_1 = this.numericUpDown_1041_1.Value;
                var pv_1042_0 = this.numericUpDown_1042_0.Value;
                var pv_1042_1 = this.numericUpDown_1042_1.Value;
                var pv_1646 = this.checkBox_1646.Checked;
                var pv_1647 = (float)this.numericUpDown_1647.Value;
                var pv_1646used = groupBox_FloatThrough.Enabled;


                Action action = new Action(() =>
                {
                    ComDLL.Device.IProtocolManager protocolManager = null;
                    ComDLL.Device.Device device = null;
                    try
                    {
                        ComDLL.Device.ConnectionManager cm = ComDLL.Device.ConnectionManager.Instance;
                        // Connects to the host text on port 21062, reading text2Check when the
                        // task runs.
                        protocolManager = cm.GetProtocolManager(0,this.text2Check, 21062);
                        device = new ComDLL.Device.Device(protocolManager);
                        device.Connect(false);



                        // Sending Parameter Lock machen
                        protocolManager.RtpProtocol.SendRtpCommand("DORBETEC.PARAM_AutoFlushing_Disable");


						// Float-through is written only when its group was enabled, which happens
						// only after both of its parameters were read from this device.
						if(pv_1646used){


							this.SetLabel_DeviceNameError (this.text2Check, "Sending Float Through Switched On");
							var ppv1646 = device.Parameters.GetParameterValue(1646, 0);
							ppv1646.Value = pv_1646 ? 1 : 0;
							device.WriteParameterValue(ppv1646, 12000);

							this.SetLabel_DeviceNameError(this.text2Check, "Sending Float Through Output Temperature");
							var ppv1647 = device.Parameters.GetParameterValue(1647, 0);
							ppv1647.Value = pv_1647;
							device.WriteParameterValue(ppv1647, 12000);
						}

                        if (sendPvHeater)
                        {

                            this.SetLabel_DeviceNameError(this.text2Check, "Sending Water Temperatur Switch Off");
                            // The switch-off temperature goes to 1600 and to index 1 of 1603, and
                            // one less goes to index 0. For 60, this gives 1600 = 60, 1603[1] = 60
                            // and 1603[0] = 59.
                            var pv1000 = device.Parameters.GetParameterValue(1600, 0);
                            pv1000.Value = pv_1000;
                            device.WriteParameterValue(pv1000, 12000);
                            pv1000 = device.Parameters.GetParameterValue(1603, 1);
                            pv1000.Value = pv_1000;
                            device.WriteParameterValue(pv1000, 12000);
							pv1000 = device.Parameters.GetParameterValue(1603, 0);
							pv1000.Value = pv_1000-1;
							device.WriteParameterValue(pv1000, 12000);
                            this.SetLabel_DeviceNameError(this.text2Check, "Sending Relais Function");
							// The relay function is written here and, when no IP set is sent, once
							// more after auto-flushing is enabled again.
							var ppv1040 = device.Parameters.GetParameterValue(1640, 0);
							ppv1040.Value = pv_1040;
							device.WriteParameterValue(ppv1040, 12000);

                            this.SetLabel_DeviceNameError(this.text2Check, "Sending Lower Power Threshold");
							var ppv1041_1 = device.Parameters.GetParameterValue(1641, 1);
							ppv1041_1.Value = pv_1041_1;
							device.WriteParameterValue(ppv1041_1, 12000);

                            this.SetLabel_DeviceNameError(this.text2Check, "Sending Upper Power Threshold");
							var ppv1041_0 = device.Parameters.GetParameterValue(1641, 0);
							ppv1041_0.Value = pv_1041_0;
							device.WriteParameterValue(ppv1041_0, 12000);

                            this.SetLabel_DeviceNameError(this.text2Check, "Sending Lower Temp Threshold");
							var ppv1042_0 = device.Parameters.GetParameterValue(1642, 0);
							ppv1042_0.Value = pv_1042_0;
							device.WriteParameterValue(ppv1042_0, 12000);

                            this.SetLabel_DeviceNameError(this.text2Check, "Sending Upper Temp Threshold");
							var ppv1042_1 = device.Parameters.GetParameterValue(1642, 1);
							ppv1042_1.Value = pv_1042_1;
							device.WriteParameterValue(ppv1042_1, 12000);
							
							this.SetLabel_DeviceNameError(this.text2Check, "Sending EnableSwitch");
							var ppv1043_0 = device.Parameters.GetParameterValue(1643, 0);
							ppv1043_0.Value = pv_1043_0;
							device.WriteParameterValue(ppv1043_0, 12000);

							this.SetLabel_DeviceNameError(this.text2Check, "Sending One String");
							var ppv1644_0 = device.Parameters.GetParameterValue(1644, 0);
							ppv1644_0.Value = pv_1644_0;
							device.WriteParameterValue(ppv1644_0, 12000);
							// The same one-string value is written to indexes 0, 1 and 2 of 1644.
							ppv1644_0 = device.Parameters.GetParameterValue(1644, 1);
							ppv1644_0.Value = pv_1644_0;
							device.WriteParameterValue(ppv1644_0, 12000);
							ppv1644_0 = device.Parameters.GetParameterValue(1644, 2);
							ppv1644_0.Value = pv_1644_0;
							device.WriteParameterValue(ppv1644_0, 12000);
                        }
                        if (sendIp)
                        {
                            this.SetLabel_DeviceNameError(this.text2Check, "Sending Ip-Address");
                            // Writes one octet per index, 0 to 3 for an IPv4 address.
                            for (byte i = 0; i < pv_410.Length; ++i)
                            {
								var ppv = device.Parameters.GetParameterValue(410, i);
								ppv.Value = pv_410[i];
								device.WriteParameterValue(ppv, 12000);
                            }
                            this.SetLabel_DeviceNameError(this.text2Check, "Sending Subnetmask");
                            for (byte i = 0; i < pv_411.Length; ++i)
                            {
								var ppv = device.Parameters.GetParameterValue(411, i);
								ppv.Value = pv_411[i];
								device.WriteParameterValue(ppv, 12000);
                            }
                            this.SetLabel_DeviceNameError(this.text2Check, "Sending Gateway");
                            for (byte i = 0; i < pv_414.Length; ++i)
                            {
								var ppv = device.Parameters.GetParameterValue(414, i);
								ppv.Value = pv_414[i];
								device.WriteParameterValue(ppv, 12000);
                            }
                        }


                        // Ends the section opened with the disable command at the start; the
                        // writes after this line happen with auto-flushing enabled.
                        protocolManager.RtpProtocol.SendRtpCommand("DORBETEC.PARAM_AutoFlushing_Enable");

                        // When the IP set is sent, DHCP is written last. Otherwise, for a heater,
                        // the relay function is written again.
                        if (sendIp)
                        {
                            this.SetLabel_DeviceNameError(this.text2Check, "Sending DHCP-Config");
							var ppv = device.Parameters.GetParameterValue(417, 0);
							ppv.Value = pv_417;
							device.WriteParameterValue(ppv, 12000);
                        }
                        else if (sendPvHeater)
                        {
                            this.SetLabel_DeviceNameError(this.text2Check, "Sending Relais Function");
							var ppv = device.Parameters.GetParameterValue(1640, 0);
							ppv.Value = pv_1040;
							device.WriteParameterValue(ppv, 12000);
                        }

                        device.Disconnect();
                        // The status is gated on the host text, so it shows only if the text is
                        // the one the task read.
                        this.SetLabel_DeviceNameError(this.text2Check, "Sending values successful.");
                    }
                    catch
                    {
                        // Auto-flushing is enabled again and the connection closed, as on success.
                        try { protocolManager?.RtpProtocol.SendRtpCommand("DORBETEC.PARAM_AutoFlushing_Enable"); } catch { }
                        try { device?.Disconnect(); } catch { }
                        this.SetLabel_DeviceNameError(this.text2Check, "ERROR: Error in sending parameters");
                    }
                }
                    );
                // Any exception inside the task is caught there and shown in the status label.
                System.Threading.Tasks.Task.Factory.StartNew(action);
            }
            catch
            {
                this.SetLabel_DeviceNameError(this.text2Check, "ERROR: Incorrect Parameters");
            }





        }

        /// <summary>
        /// Lets the user pick a firmware package and opens an Updating window for the current host
        /// text. The filter list's first entry is the default. If the extra-parameter window is
        /// open, its text is passed along too.
        /// </summary>
        private void button_update_Click(object sender, EventArgs e)
        {
            OpenFileDialog o = new OpenFileDialog();
            o.Filter = "DORBETEC Firmware Package Secure(*.rfwps)|*.rfwps|All Files(*.*)|*.*|DORBETEC Firmware Package(*.rfwp)|*.rfwp|ZIP-File(*.zip)|*.zip";
            o.Multiselect = false;
            o.CheckFileExists = true;
            o.CheckPathExists = true;
            o.Title = "Update Package auswählen";
            if (o.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            string currentFile = o.FileName;
            Updating updatingForm = new Updating() { Host = this.textBox_DeviceName.Text, Filename = currentFile, Icon = this.Icon };
            if (UpdateExtraParameterForm != null)
            {
                updatingForm.UpdateExtraParameter = UpdateExtraParameterForm.ExtraParameterText;
            }
            updatingForm.Show(this);
        }

        private void button_888_Click(object sender, EventArgs e)
        {
            var f = new Remove888() { Host = this.textBox_DeviceName.Text };
            f.Show(this);
        }


        /// <summary>
        /// Non-null only while an UpdateExtraParameter window is open; its FormClosing handler sets
        /// it back to null.
        /// </summary>
        UpdateExtraParameter UpdateExtraParameterForm = null;
        /// <summary>
        /// Set by a right press on the Update button and cleared when the pointer leaves it, so a
        /// right-button release opens the extra window only if the press also began on the button.
        /// </summary>
        bool mouseRightDown = false;

        private void button_update_MouseDown(object sender, MouseEventArgs e)
        {
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                this.mouseRightDown = true;
            }
        }

        /// <summary>
        /// A right click on Update opens the extra-parameter window. Disabled controls get no mouse
        /// events, so this works only once the port checks have enabled Update.
        /// </summary>
        private void button_update_MouseUp(object sender, MouseEventArgs e)
        {
			if (this.mouseRightDown && e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                this.UpdateExtraParameterForm = new UpdateExtraParameter();
			
				this.UpdateExtraParameterForm.FormClosing += new FormClosingEventHandler(
						(object s, FormClosingEventArgs formClosingArgs) =>
                    {
                        this.UpdateExtraParameterForm = null;
                    });

                this.UpdateExtraParameterForm.Show(this);
            }
        }

        private void button_update_MouseLeave(object sender, EventArgs e)
        {
            this.mouseRightDown = false;
        }

        /// <summary>
        /// Float-through output temperature also decides whether the hint above 60 °C is shown.
        /// </summary>
        private void numericUpDown_1647_ValueChanged(object sender, EventArgs e)
        {
            this.EnsureCorrectView();
        }

        /// <summary>
        /// Sets the device clock on a pool task over port 21062 to the host text. The message boxes
        /// are shown from that pool thread with no owner window.
        /// </summary>
        private void button_SetTime_Click(object sender, EventArgs e)
        {
            Action action = new System.Action(() =>
            {
                //set time to Date in Device.SetTime
                ComDLL.Device.Device device = null;
                try
                {
                    ComDLL.Device.ConnectionManager cm = ComDLL.Device.ConnectionManager.Instance;
                    ComDLL.Device.IProtocolManager protocolManager = cm.GetProtocolManager(0, this.text2Check, 21062);

                    device = new ComDLL.Device.Device(protocolManager);
                    device.Connect(false);
                    // Local time in day.month.year order with a 24-hour clock, inside double
                    // quotes in the command.
                    string dateTime = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
                    protocolManager.RtpProtocol.SendRtpCommand("DORBETEC.SetTime \"" + dateTime + "\"");
                    protocolManager.RtpProtocol.SendRtpCommand("DORBETEC.GetTime");
                    device.Disconnect();
                    MessageBox.Show("PV Heater time set succesfull!");
                }
                catch
                {
                    try { device?.Disconnect(); } catch { }
                    MessageBox.Show("Time set error!");
                }
            });
            Task.Factory.StartNew(action);
        }

        /// <summary>
        /// Stops any running scan and waits on the UI thread in 500 ms steps until it has ended,
        /// then starts a scan with no address list. The button stays disabled until the
        /// SearchFinished handler re-enables it.
        /// </summary>
        private void button_scanNetwork_Click(object sender, EventArgs e)
        {
            button_scanNetwork.Enabled = false;
            BruteForceDetection.Stop();
            do
            {
                Thread.Sleep(500);
            } while (BruteForceDetection.IsRunning);
            button_scanNetwork.Enabled = false;
            BruteForceDetection.Start();
        }



    }
}
