using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ConnectionTool;
using DeviceStandIn;
using Xunit;

namespace ConnectionTool.Tests
{
    /// <summary>
    /// Starts the program through its own Main, as a user does, with a PvHeater stand-in on
    /// 127.0.0.2 and a PvInverter on 127.0.0.3, which the test App.config names for the startup
    /// scan beside 0.0.0.0, whose pings time out. The two do not announce themselves, so only the
    /// scan can list them.
    /// </summary>
    public class AppFixture : IDisposable
    {
        public readonly StandIn Heater = new StandIn("--address", "127.0.0.2", "--type", "PvHeater", "--serial", "1001", "--firmware", "4.1.0", "--mac", "00:11:22:33:44:55");
        public readonly StandIn Inverter = new StandIn("--address", "127.0.0.3", "--type", "PvInverter", "--serial", "2002", "--firmware", "3.2.0", "--mac", "00:11:22:33:44:66");
        public readonly MasterForm Form;
        private readonly Thread ui;

        public AppFixture()
        {
            Heater.Serve();
            Inverter.Serve();
            ui = new Thread(() => typeof(MasterForm).Assembly.EntryPoint.Invoke(null, null));
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            WaitFor(() => Application.OpenForms.OfType<MasterForm>().Any(f => f.IsHandleCreated));
            Form = Application.OpenForms.OfType<MasterForm>().First();
            // The startup scan fills the empty name box with the first device it lists; the
            // tests choose their devices after that.
            WaitFor(() => ListEntries().Length >= 2, 40);
        }

        public void Dispose()
        {
            Form.Invoke(new Action(Form.Close));
            ui.Join(10000);
        }

        public static void WaitFor(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
                Thread.Sleep(100);
            Assert.True(condition(), "timed out waiting");
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        public TellaTor.SsdpReceiver Ssdp
        {
            get { return (TellaTor.SsdpReceiver)typeof(MasterForm).GetProperty("ssdp", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form); }
        }

        public T OnUi<T>(Func<T> read)
        {
            return (T)Form.Invoke(read);
        }

        public void OnUi(Action action)
        {
            Form.Invoke(action);
        }

        public T Control<T>(string name)
        {
            return Field<T>(Form, name);
        }

        /// <summary>Raises a control's Click as a user's click does, through the designer's wiring.</summary>
        public static void Click(Control control)
        {
            control.Invoke(new Action(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty })));
        }

        public string[] ListEntries()
        {
            return OnUi(() => Control<ListBox>("listBox_Devices").Items.Cast<object>().Select(i => i.ToString()).ToArray());
        }

        public string StatusText()
        {
            return OnUi(() => Control<Label>("label_DeviceNameError").Text);
        }

        /// <summary>
        /// Types a device name into the name box, after clearing it so that the form reloads the
        /// device, and waits until its checks settle.
        /// </summary>
        public void ChooseDevice(string name, Func<bool> done)
        {
            OnUi(() => Control<TextBox>("textBox_DeviceName").Text = "");
            OnUi(() => Control<TextBox>("textBox_DeviceName").Text = name);
            WaitFor(done);
        }

        public static string[] Requests(StandIn device)
        {
            lock (device.Requests)
                return device.Requests.ToArray();
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
