using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace DORVINIX.Controls
{
    /// <summary>
    /// This class represents a basic user control that contains
    /// a title tool strip, a tool strip, and a content panel.
    /// </summary>
    public class TitleToolContentPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Static renderer specifying how to render the title strip.
        /// </summary>
        internal static ToolStripProfessionalRenderer TitleRenderer
            = new ToolStripProfessionalRenderer();

        /// <summary>
        /// Static renderer specifying how to render the tool strip.
        /// </summary>
        internal static ToolStripProfessionalRenderer ToolStripRenderer;

        /// <summary>
        /// Read once when the type initializes, so later changes to the current style do not reach
        /// this image.
        /// </summary>
        internal static Image TitleImage = VisualStyles.CurrentStyle.DarkBarImage;

        ToolStrip fTitleToolStrip;
        ToolStrip fToolStrip;
        ToolStripManager fToolStripManager;
        Panel fContentPanel;
        Control fContentControl;
        ToolStripLabel fTitleLabel;

        static TitleToolContentPanel()
        {
            TitleToolContentPanel.TitleRenderer.RoundedEdges = false;
            TitleToolContentPanel.TitleRenderer.RenderToolStripBackground +=
                delegate(object sender, ToolStripRenderEventArgs e)
                {
                    // Stretches the bar image over the strip instead of the default background.
                    // The renderer is static, so every panel's title strip looks the same.
                    e.Graphics.DrawImage(TitleImage, e.AffectedBounds);
                };

            TitleToolContentPanel.ToolStripRenderer = new ToolStripProfessionalRenderer();
            TitleToolContentPanel.ToolStripRenderer.RoundedEdges = false;
        }

        /// <summary>
        /// Creates a new TitleToolContentPanel.
        /// </summary>
        public TitleToolContentPanel()
        {
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            this.fTitleToolStrip = new ToolStrip();

            // AutoSize is off so the title strip keeps a fixed height whatever its label holds.
            this.fTitleToolStrip.AutoSize = false;
            this.fTitleToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.fTitleToolStrip.BackgroundImage = VisualStyles.CurrentStyle.DarkBarImage;
            this.fTitleToolStrip.BackgroundImageLayout = ImageLayout.Stretch;
            this.fTitleToolStrip.Renderer = TitleToolContentPanel.TitleRenderer;
            this.fTitleToolStrip.Padding = new Padding(3, 0, 3, 0);

            this.fTitleToolStrip.Dock = DockStyle.Top;

            this.fToolStrip = new ToolStrip();
            this.fToolStrip.Padding = new Padding(3, 0, 0, 0);
            this.fToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.fToolStrip.Dock = DockStyle.Top;
            this.fToolStrip.Renderer = TitleToolContentPanel.ToolStripRenderer;
            // A default manager exists so the ToolStripManager setter always has one to clean up.
            this.fToolStripManager = new ToolStripManager();

            this.fContentPanel = new Panel();
            this.fContentPanel.Dock = DockStyle.Fill;

            // A placeholder control exists so the ContentControl setter always has one to remove.
            this.fContentControl = new Control();
            this.fContentPanel.Controls.Add(this.fContentControl);

            this.fTitleLabel = new ToolStripLabel();
            this.fTitleLabel.BackColor = Color.Transparent;
            this.fTitleLabel.ForeColor = Color.White;
            this.fTitleToolStrip.Items.Add(this.fTitleLabel);

            // Docking runs in reverse add order. The title strip goes on top, the tool strip below
            // it, and the content panel fills the rest, so this order must stay.
            this.Controls.Add(this.fContentPanel);
            this.Controls.Add(this.fToolStrip);
            this.Controls.Add(this.fTitleToolStrip);
        }

        /// <summary>
        /// Gets the ToolStrip used to render the title.
        /// </summary>
        public ToolStrip TitleToolStrip
        {
            get { return this.fTitleToolStrip; }
        }

        /// <summary>
        /// Gets the ToolStrip used to render menus.
        /// </summary>
        public ToolStrip ToolStrip
        {
            get { return this.fToolStrip; }
        }

        /// <summary>
        /// Sets the ToolStripManager used to respond to events 
        /// raised by ToolStrip.
        /// </summary>
        public ToolStripManager ToolStripManager
        {
            set
            {
                // The old manager removes its items before the new one adds its own; a null value
                // throws on the next line.
                this.fToolStripManager.Cleanup();

                this.fToolStripManager = value;
                // The strip must be assigned before Initialize, which adds items to it.
                this.fToolStripManager.ToolStrip = this.fToolStrip;
                this.fToolStripManager.Initialize();
            }
        }

        /// <summary>
        /// Sets the Control used to render the content.
        /// </summary>
        public Control ContentControl
        {
            set
            {
                // The old control is removed, not disposed.
                this.fContentPanel.Controls.Remove(this.fContentControl);

                this.fContentControl = value;
                this.fContentControl.Dock = DockStyle.Fill;
                this.fContentPanel.Controls.Add(this.fContentControl);
            }
        }

        /// <summary>
        /// Gets the title label.
        /// </summary>
        public ToolStripLabel TitleLabel
        {
            get { return this.fTitleLabel; }
        }
    }
}
