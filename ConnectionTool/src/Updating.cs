using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ConnectionTool
{
    /// <summary>
    /// Once shown, uploads Filename by FTP to the device at Host, then starts the update with one
    /// RTP command over port 21062 that names the file and carries UpdateExtraParameter.
    /// </summary>
    public partial class Updating : Form
    {
        public Updating()
        {
            InitializeComponent();
        }

        public string Host { get; set; }

        public string Filename { get; set; }

        public string UpdateExtraParameter { get; set; }

        /// <summary>
        /// Connects to host on port 21062 as button_SetTime_Click does and sends one RTP command.
        /// </summary>
        internal static void SendRtpCommand(string host, string command)
        {
            ComDLL.Device.IProtocolManager protocolManager = ComDLL.Device.ConnectionManager.Instance.GetProtocolManager(0, host, 21062);
            ComDLL.Device.Device device = new ComDLL.Device.Device(protocolManager);
            device.Connect(false);
            try
            {
                protocolManager.RtpProtocol.SendRtpCommand(command);
            }
            finally
            {
                device.Disconnect();
            }
        }

        private void SetStatus(string text, int progress)
        {
            this.BeginInvoke(new Action(() =>
            {
                label_Status.Text = text;
                progressBar_Upload.Value = progress;
            }));
        }

        private void Updating_Shown(object sender, EventArgs e)
        {
            string host = Host;
            string filename = Filename;
            string extraParameter = UpdateExtraParameter;
            Task.Factory.StartNew(() =>
            {
                try
                {
                    string name = Path.GetFileName(filename);
                    byte[] data = File.ReadAllBytes(filename);
                    SetStatus("Uploading " + name + "...", 0);
                    FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + host + "/" + name);
                    request.Method = WebRequestMethods.Ftp.UploadFile;
                    using (Stream stream = request.GetRequestStream())
                    {
                        for (int done = 0; done < data.Length; done += 4096)
                        {
                            stream.Write(data, done, Math.Min(4096, data.Length - done));
                            SetStatus("Uploading " + name + "...", (int)(100L * Math.Min(done + 4096, data.Length) / data.Length));
                        }
                    }
                    request.GetResponse().Close();

                    SetStatus("Starting update...", 100);
                    SendRtpCommand(host, ("DORBETEC.Update \"" + name + "\" " + extraParameter).TrimEnd());
                    SetStatus("Update started successfully.", 100);
                }
                catch (Exception ex)
                {
                    SetStatus("ERROR: " + ex.Message, 0);
                }
            });
        }
    }
}
