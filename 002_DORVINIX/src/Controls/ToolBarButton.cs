using System.Windows.Forms;

namespace DORVINIX.Controls
{
    /// <summary>
    /// A button control for a DarkBarPanel's title bar. It lives in DORVINIX.Controls so that
    /// the name is not taken as System.Windows.Forms.ToolBarButton, which is not a Control.
    /// </summary>
    public class ToolBarButton : Control
    {
    }
}
