using System.Windows.Forms;

namespace Timer
{
    public class FormDeviceSettings : Form
    {
        private DeviceAstro01 _device;

        public FormDeviceSettings(DeviceAstro01 device)
        {
            _device = device;
        }
    }
}
