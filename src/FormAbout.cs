using System.Windows.Forms;

namespace Timer
{
    public class FormAbout : Form
    {
        public FormAbout()
        {
        }
    }
}
