using System.Windows.Forms;

namespace Timer
{
    /// <summary>
    /// The link to the device.
    /// </summary>
    public class FormDeviceCommunication : Form
    {
        public FormDeviceCommunication()
        {
        }
    }
}
