using System.Windows.Forms;

namespace DORVINIX.Controls
{
    /// <summary>
    /// A second progress window that Program creates and nothing shows yet.
    /// </summary>
    public class ProgressForm2 : Form
    {
        public ProgressForm2()
        {
        }
    }
}
