using System.Windows.Forms;

namespace Timer
{
    public class FormENNamazSettings : Form
    {
        private DeviceAstro01 _device;

        public FormENNamazSettings(DeviceAstro01 device)
        {
            _device = device;
        }
    }
}
