using System.Drawing;
using System.Windows.Forms;

namespace DORVINIX.Controls
{
    /// <summary>
    /// The body of the main window: two TitleToolContentPanels side by side, the navigation on the
    /// left and the main window on the right, split by a movable bar.
    /// </summary>
    public class MainPanel : UserControl
    {
        private SplitContainer fSplitContainer;
        private TitleToolContentPanel fLeftPanel;
        private TitleToolContentPanel fRightPanel;

        /// <summary>
        /// Creates the two empty halves.
        /// </summary>
        public MainPanel()
        {
            this.fSplitContainer = new SplitContainer();
            // The container gets a size before the splitter is placed, because the splitter
            // distance must fit inside the width; docking then stretches it.
            this.fSplitContainer.Size = new Size(800, 600);
            this.fSplitContainer.SplitterDistance = 250;
            // The navigation side keeps its width when the window is resized.
            this.fSplitContainer.FixedPanel = FixedPanel.Panel1;
            this.fSplitContainer.Dock = DockStyle.Fill;

            this.fLeftPanel = new TitleToolContentPanel();
            this.fLeftPanel.Dock = DockStyle.Fill;
            this.fSplitContainer.Panel1.Controls.Add(this.fLeftPanel);

            this.fRightPanel = new TitleToolContentPanel();
            this.fRightPanel.Dock = DockStyle.Fill;
            this.fSplitContainer.Panel2.Controls.Add(this.fRightPanel);

            this.Controls.Add(this.fSplitContainer);
        }

        /// <summary>
        /// Shows the given manager in the left half.
        /// </summary>
        public MainWindowManager LeftWindowManager
        {
            set { Apply(this.fLeftPanel, value); }
        }

        /// <summary>
        /// Shows the given manager in the right half.
        /// </summary>
        public MainWindowManager RightWindowManager
        {
            set { Apply(this.fRightPanel, value); }
        }

        /// <summary>
        /// Gets the title strip of the left half.
        /// </summary>
        public ToolStrip LeftTitleToolStrip
        {
            get { return this.fLeftPanel.TitleToolStrip; }
        }

        /// <summary>
        /// The tool strip manager is applied before the control, so a control that puts items of
        /// its own on the strip when it is added (a navigation tree) finds the strip already
        /// assigned and its items after the manager's.
        /// </summary>
        private static void Apply(TitleToolContentPanel panel, MainWindowManager manager)
        {
            panel.TitleLabel.Text = manager.Title;
            panel.ToolStripManager = manager.ToolStripManager;
            panel.ContentControl = manager.Control;
        }
    }
}
