using System.Windows.Forms;

namespace DORVINIX.Controls
{
    /// <summary>
    /// The new-cost dialog that ControlManager creates; costs are edited inline in the cost
    /// configuration control, so nothing shows it yet.
    /// </summary>
    public class NewCostForm : Form
    {
        public NewCostForm()
        {
        }
    }
}
