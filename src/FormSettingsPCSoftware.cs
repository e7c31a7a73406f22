using System.Windows.Forms;

namespace Timer
{
    public class FormSettingsPCSoftware : Form
    {
        public FormSettingsPCSoftware()
        {
        }
    }
}
