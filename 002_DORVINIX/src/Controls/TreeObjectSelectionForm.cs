using System.Windows.Forms;

namespace DORVINIX.Controls
{
    /// <summary>
    /// The tree selection dialog that ControlManager creates; nothing shows it yet.
    /// </summary>
    public class TreeObjectSelectionForm : Form
    {
        public TreeObjectSelectionForm()
        {
        }
    }
}
