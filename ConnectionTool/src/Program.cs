using System;
using System.Windows.Forms;
using TellaTor;

namespace ConnectionTool
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MasterForm() { ssdp = new SsdpReceiver() });
        }
    }
}
