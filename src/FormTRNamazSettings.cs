using System.Windows.Forms;

namespace Timer
{
    public class FormTRNamazSettings : Form
    {
        private DeviceAstro01 _device;

        public FormTRNamazSettings(DeviceAstro01 device)
        {
            _device = device;
        }
    }
}
