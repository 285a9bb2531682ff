using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ConnectionTool
{
    /// <summary>
    /// Asks to confirm, then removes the permanent error 888 of the device at Host over port 21062.
    /// </summary>
    public partial class Remove888 : Form
    {
        public Remove888()
        {
            InitializeComponent();
        }

        public string Host { get; set; }

        private void button_Remove_Click(object sender, EventArgs e)
        {
            button_Remove.Enabled = false;
            label_Status.Text = "Removing permanent error 888...";
            Task.Factory.StartNew(() =>
            {
                string text;
                try
                {
                    Updating.SendRtpCommand(Host, "DORBETEC.RemoveError 888");
                    text = "Permanent error 888 removed.";
                }
                catch (Exception ex)
                {
                    text = "ERROR: " + ex.Message;
                }
                label_Status.BeginInvoke(new Action(() => label_Status.Text = text));
            });
        }
    }
}
