using System.Reflection;
using System.Windows.Forms;

namespace JalmeRia
{
    /// <summary>
    /// About dialog: program name, assembly version and publisher.
    /// </summary>
    public partial class Info : Form
    {
        public Info()
        {
            InitializeComponent();
            LB_name.Text = SpeicherDialog.APPLICATION_NAME;
            LB_version.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            LB_publisher.Text = SpeicherDialog.PUBLISHER;
        }
    }
}
