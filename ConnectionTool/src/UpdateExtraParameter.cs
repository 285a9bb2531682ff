using System.Windows.Forms;

namespace ConnectionTool
{
    /// <summary>
    /// Holds extra parameters for the next update; MasterForm opens it on a right click on Update.
    /// </summary>
    public partial class UpdateExtraParameter : Form
    {
        public UpdateExtraParameter()
        {
            InitializeComponent();
        }

        public string ExtraParameterText
        {
            get { return textBox_ExtraParameter.Text; }
        }
    }
}
