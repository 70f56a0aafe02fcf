using System.Windows.Forms;

namespace JalmeRia
{
    /// <summary>
    /// Settings of the LED simulator. It holds none yet; the menu that opens it is hidden.
    /// </summary>
    public partial class SimulatorEinstellungen : Form
    {
        public SimulatorEinstellungen()
        {
            InitializeComponent();
        }
    }
}
