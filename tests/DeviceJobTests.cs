using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using TellaTor;
using Xunit;

namespace ConnectionTool.Tests
{
    [Collection("App")]
    public class DeviceJobTests
    {
        private readonly AppFixture app;

        public DeviceJobTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Reads Enabled on the UI thread, because the form's controls belong to the fixture's STA
        /// thread.
        /// </summary>
        private bool Enabled(string name)
        {
            return app.OnUi(() => app.Control<Control>(name).Enabled);
        }

        private string Text(string name)
        {
            return app.OnUi(() => app.Control<Control>(name).Text);
        }

        [Fact]
        public void Main_OpensTheMainWindowSubscribedToTheSsdpReceiverItHandsOver()
        {
            Assert.Equal("PV Heater Connection Tool v1.12", app.OnUi(() => app.Form.Text));
            // Reads the event's private backing delegate from the receiver, so its invocation list
            // shows every current subscriber.
            Delegate handlers = AppFixture.Field<Delegate>(app.Ssdp, "NotifyPacketReceived");
            // Single fails if the form subscribed twice or something else also subscribed, so the
            // form must be the receiver's only listener.
            Assert.Same(app.Form, handlers.GetInvocationList().Single().Target);
        }

        [Fact]
        public void StartupScan_ListsTheConfiguredDevicesWithTypeSerialMacAndFirmware()
        {
            AppFixture.WaitFor(() => app.ListEntries().Contains("127.0.0.2 PvHeater SN:1001 MAC:00:11:22:33:44:55 FW:4.1.0")
                && app.ListEntries().Contains("127.0.0.3 PvInverter SN:2002 MAC:00:11:22:33:44:66 FW:3.2.0"));
        }

        [Fact]
        public void StartupScan_RaisesSearchFinishedOncePerScan()
        {
            // Both counters change from the scan's threads, hence the Interlocked increments.
            int scans = 0, finishes = 0;
            // Each scan pings the first configured address; it may finish before it sends the rest.
            Action<IPAddress> started = ip => { if (ip.ToString() == "127.0.0.2") Interlocked.Increment(ref scans); };
            Action finished = () => Interlocked.Increment(ref finishes);
            // The form repeats its scan five seconds after each SearchFinished; counting starts in
            // that pause and ends in the pause after the third scan.
            AppFixture.WaitFor(() => !BruteForceDetection.IsRunning);
            // Half a second into the five-second pause, so the counters start between scans, never
            // partway through one.
            Thread.Sleep(500);
            BruteForceDetection.SearchStartedFor += started;
            BruteForceDetection.SearchFinished += finished;
            // Three started scans plus a finished state means the last counted scan has also
            // raised SearchFinished.
            AppFixture.WaitFor(() => scans >= 3 && !BruteForceDetection.IsRunning, 40);
            // Waits out any late SearchFinished before unsubscribing, so a finish that is slow to
            // arrive is still counted.
            Thread.Sleep(500);
            BruteForceDetection.SearchStartedFor -= started;
            BruteForceDetection.SearchFinished -= finished;
            Assert.Equal(scans, finishes);
        }

        [Fact]
        public void ChoosingADevice_FillsTheGroupsFromItsTelnetValuesAndParameters()
        {
            app.Heater.Parameters["1600/0"] = 55;
            app.Heater.Parameters["1640/0"] = 4;
            app.Heater.Parameters["1647/0"] = 95;
            // The predicate waits for all three heater groups, because each is filled by its own
            // read and they settle at different times.
            app.ChooseDevice("127.0.0.2", () => Enabled("groupBox_1000") && Enabled("groupBox_TelNetParameters") && Enabled("groupBox_FloatThrough"));
            Assert.Equal(55, app.OnUi(() => app.Control<NumericUpDown>("numericUpDown_1000").Value));
            Assert.True(app.OnUi(() => app.Control<RadioButton>("radioButton_1040_4").Checked));
            Assert.Equal(93, app.OnUi(() => app.Control<NumericUpDown>("numericUpDown_1647").Value));
            Assert.Equal("127.0.0.2", Text("textBox_410"));
            Assert.Equal("255.0.0.0", Text("textBox_411"));
            Assert.Equal("127.0.0.2", Text("textBox_staticIP"));
            Assert.Equal("255.0.0.0", Text("textBox_Subnetmask"));
            Assert.Equal("0.0.0.0", Text("textBox_Gateway"));
            Assert.False(app.OnUi(() => app.Control<CheckBox>("checkBox_DHCP").Checked));

            // The inverter enables only the address and Telnet groups; the heater-only groups
            // below stay disabled after the switch.
            app.ChooseDevice("127.0.0.3", () => Enabled("groupBox_APP_IP") && Enabled("groupBox_TelNetParameters"));
            Assert.Equal("127.0.0.3", Text("textBox_410"));
            Assert.False(Enabled("groupBox_1000"));
            Assert.False(Enabled("groupBox_Relais"));
            Assert.False(Enabled("groupBox_FloatThrough"));
        }

        [Fact]
        public void ChoosingADevice_ShowsWhyItCannotBeReached()
        {
            app.ChooseDevice("127.0.0.9", () => app.StatusText() == "TCP/USS failed");
            Assert.False(Enabled("groupBox_Actions"));
            // A ping to the loopback broadcast address fails at once, with no reply.
            app.ChooseDevice("127.255.255.255", () => app.StatusText() == "Device not reachable");
            // The reserved .invalid domain never resolves and the text is no address, so the form
            // reports both checks failed.
            app.ChooseDevice("no-such-device.invalid", () => app.StatusText() == "Not a DNS-Name, Not an IP-Adressformat.");
        }

        [Fact]
        public void SendConfiguration_WritesWhatTheFormShows_AndNothingForAnAddressThatDoesNotParse()
        {
            app.ChooseDevice("127.0.0.2", () => Enabled("groupBox_1000") && Enabled("groupBox_APP_IP"));
            app.OnUi(() =>
            {
                app.Control<NumericUpDown>("numericUpDown_1000").Value = 70;
                app.Control<CheckBox>("checkBox_oneString").Checked = true;
                app.Control<TextBox>("textBox_414").Text = "127.0.0.254";
            });
            AppFixture.Click(app.Control<Button>("button_sendValues"));
            AppFixture.WaitFor(() => app.StatusText() == "Sending values successful.");
            var parameters = app.Heater.Parameters;
            // One value of 70 yields 70 for 1600/0 and 1603/1 and one less, 69, for 1603/0.
            Assert.Equal(new decimal[] { 70, 70, 69 }, new[] { parameters["1600/0"], parameters["1603/1"], parameters["1603/0"] });
            // The one-string box writes 1 to all three 1644 indices.
            Assert.Equal(new decimal[] { 1, 1, 1 }, new[] { parameters["1644/0"], parameters["1644/1"], parameters["1644/2"] });
            // The address text is split into its four octets, stored under 414/0 to 414/3.
            Assert.Equal(new decimal[] { 127, 0, 0, 254 }, Enumerable.Range(0, 4).Select(i => parameters["414/" + i]));

            // Counts SET requests so far, so the next send can be shown to add none.
            int writes = AppFixture.Requests(app.Heater).Count(r => r.StartsWith("request: SET"));
            app.OnUi(() => app.Control<TextBox>("textBox_411").Text = "255.255.0.x");
            AppFixture.Click(app.Control<Button>("button_sendValues"));
            AppFixture.WaitFor(() => app.StatusText() == "ERROR: Incorrect Parameters");
            System.Threading.Thread.Sleep(500);
            Assert.Equal(writes, AppFixture.Requests(app.Heater).Count(r => r.StartsWith("request: SET")));

            // A parameter that the device lacks fails the send; auto-flushing is enabled again and
            // the connection closed.
            app.OnUi(() => app.Control<TextBox>("textBox_411").Text = "255.0.0.0");
            lock (parameters)
                parameters.Remove("1644/2");
            int before = AppFixture.Requests(app.Heater).Length;
            AppFixture.Click(app.Control<Button>("button_sendValues"));
            AppFixture.WaitFor(() => app.StatusText() == "ERROR: Error in sending parameters");
            // Restored at once so that later tests in the shared collection find the parameter
            // again.
            lock (parameters)
                parameters["1644/2"] = 1;
            // SkipWhile starts the search at the failing read of 1644/2, so the re-enable must
            // come after that failure.
            Assert.Contains("request: RTP DORBETEC.PARAM_AutoFlushing_Enable", AppFixture.Requests(app.Heater).Skip(before).SkipWhile(r => r != "request: GET 1644 2"));
            AppFixture.WaitFor(() => app.Heater.Connections == 0);
        }

        [Fact]
        public void SendValues_ChangesTheTelnetValuesInTheOrderIpSubnetGatewayDhcp()
        {
            app.ChooseDevice("127.0.0.3", () => Enabled("groupBox_TelNetParameters"));
            int before = AppFixture.Requests(app.Inverter).Length;
            app.OnUi(() =>
            {
                app.Control<TextBox>("textBox_Subnetmask").Text = "255.255.0.0";
                app.Control<TextBox>("textBox_Gateway").Text = "127.0.0.1";
                app.Control<CheckBox>("checkBox_DHCP").Checked = true;
            });
            AppFixture.Click(app.Control<Button>("button_sendTelnetParameters"));
            // Waits for exactly four Telnet commands after the recorded start, so earlier traffic
            // is ignored.
            AppFixture.WaitFor(() => AppFixture.Requests(app.Inverter).Skip(before).Count(r => r.StartsWith("telnet ")) == 4);
            // The IP line repeats the unchanged address, so every send carries all four values in
            // this order.
            Assert.Equal(new[] { "telnet IP = 127.0.0.3", "telnet Subnet = 255.255.0.0", "telnet Gateway = 127.0.0.1", "telnet DHCP = enable" },
                AppFixture.Requests(app.Inverter).Skip(before).Where(r => r.StartsWith("telnet ")));
        }

        [Fact]
        public void SetTime_GivesTheDeviceThePcsTime()
        {
            app.ChooseDevice("127.0.0.2", () => Enabled("button_SetTime"));
            // Cleared first, so a non-empty value can only come from this click.
            app.Heater.Time = "";
            AppFixture.Click(app.Control<Button>("button_SetTime"));
            AppFixture.WaitFor(() => app.Heater.Time != "");
            DateTime set = DateTime.ParseExact(app.Heater.Time, "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            // The device time must lie 0 to 10 seconds before now; a later time or an older one
            // fails.
            Assert.InRange((DateTime.Now - set).TotalSeconds, 0, 10);
            Assert.Contains("request: RTP DORBETEC.GetTime", AppFixture.Requests(app.Heater));
            Form box = null;
            // The confirmation window is found by its type name among the open forms.
            AppFixture.WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null);
            // The connection closes before the box is dismissed, so the box does not hold it open.
            AppFixture.WaitFor(() => app.Heater.Connections == 0);
            // Clicks the box's only button to close it, so no dialog is left over for later tests.
            AppFixture.Click(box.Controls.OfType<Button>().Single());
        }

        [Fact]
        public void EnsureCorrectView_HintsAbove60AndKeepsTheLowerPowerThresholdBelowTheUpper()
        {
            app.OnUi(() =>
            {
                var upper = app.Control<NumericUpDown>("numericUpDown_1041_1");
                var lower = app.Control<NumericUpDown>("numericUpDown_1041_0");
                var hint = app.Control<Label>("label_1000_hint");
                // Both values start at 60, the highest that shows no hint.
                app.Control<NumericUpDown>("numericUpDown_1647").Value = 60;
                app.Control<NumericUpDown>("numericUpDown_1000").Value = 60;
                Assert.False(hint.Visible);
                app.Control<NumericUpDown>("numericUpDown_1000").Value = 61;
                Assert.True(hint.Visible);
                app.Control<NumericUpDown>("numericUpDown_1000").Value = 60;
                app.Control<NumericUpDown>("numericUpDown_1647").Value = 61;
                // Either value above 60 shows the hint; here 1647 alone is 61.
                Assert.True(hint.Visible);

                upper.Value = 300;
                // The lower threshold cannot reach the upper: 300 against 300 becomes 299.
                lower.Value = 300;
                Assert.Equal(299, lower.Value);
                // Lowering the upper to 200 pulls the lower, 299, down to 199.
                upper.Value = 200;
                Assert.Equal(199, lower.Value);
                // A value already below the upper, 100 against 200, is kept as set.
                lower.Value = 100;
                Assert.Equal(100, lower.Value);
            });
        }
    }
}
