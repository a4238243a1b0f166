using System.Windows.Forms;

namespace DORVINIX.Controls
{
    /// <summary>
    /// Holds what one half of the main panel shows: a title, the tool strip manager whose items go
    /// on the half's tool strip, and the content control.
    /// </summary>
    public class MainWindowManager
    {
        private string fTitle;
        private Control fControl;
        private ToolStripManager fToolStripManager;

        /// <summary>
        /// Creates a manager with no buttons of its own. The panel that applies a manager cleans up
        /// its tool strip manager later, so it starts as an empty one rather than null.
        /// </summary>
        public MainWindowManager()
        {
            fToolStripManager = new ToolStripManager();
        }

        /// <summary>
        /// Gets or sets the text shown in the title strip.
        /// </summary>
        public string Title
        {
            get { return fTitle; }
            set { fTitle = value; }
        }

        /// <summary>
        /// Gets or sets the control shown as the content.
        /// </summary>
        public Control Control
        {
            get { return fControl; }
            set { fControl = value; }
        }

        /// <summary>
        /// Gets or sets the manager whose items go on the tool strip.
        /// </summary>
        public ToolStripManager ToolStripManager
        {
            get { return fToolStripManager; }
            set { fToolStripManager = value; }
        }
    }
}
