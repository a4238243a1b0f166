using System.Windows.Forms;

namespace DORVINIX.Controls
{
    /// <summary>
    /// The program options panel that ControlManager creates; nothing shows it yet.
    /// </summary>
    public class OptionsPanel : UserControl
    {
        public OptionsPanel()
        {
        }
    }
}
