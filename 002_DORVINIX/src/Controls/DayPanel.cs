/*
 * Shows one day cell of a MonthPanel calendar. The cell has a header strip with the weekday and
 * day number, and below it a list of links to tasks whose end time falls on that date and that
 * pass the MonthPanel's task filter. A mouse press on the header, its label or the link list asks
 * the MonthPanel to highlight this cell. A double-click on the header or label asks it to open the
 * cell, and arrow keys ask it to navigate. The MonthPanel then calls Highlight or Unhighlight,
 * which set a flag that OnPaint reads to draw the highlight frame. Setting Date to
 * DateTime.MinValue hides the cell's content and marks it inactive.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DORVINIX.RealEstate;
using DORVINIX.Properties;

namespace DORVINIX.Controls
{
    /// <summary>
    /// A single day of a MonthPanel, listing links to the tasks that end on that day.
    /// </summary>
    public class DayPanel : Panel
    {
        /// <summary>
        /// Shared by every DayPanel and swapped into a cell's ToolStrip by Highlight; it paints
        /// HighlightBackgroundImage stretched over the strip's bounds instead of the usual
        /// background.
        /// </summary>
        internal static ToolStripProfessionalRenderer HighlightRenderer;
        internal static Image HighlightBackgroundImage;

        /// <summary>
        /// Builds the shared highlight renderer once for all cells, so each cell does not create
        /// its own renderer and image.
        /// </summary>
        static DayPanel()
        {
            HighlightRenderer = new ToolStripProfessionalRenderer();
            HighlightBackgroundImage = Resources.DarkOrangeButton;
            HighlightRenderer.RoundedEdges = false;
            HighlightRenderer.RenderToolStripBackground += new ToolStripRenderEventHandler((sender, e) => {
                e.Graphics.DrawImage(HighlightBackgroundImage, e.AffectedBounds);
            });
        }

        MonthPanel
            fMonthPanel;
        ToolStrip
            fToolStrip;
        ToolStripLabel
            fDateLabel;
        LinkLabelPanel
            fLinkLabelPanel;
        DateTime
            fDate;
        bool
            fIsHighlighted,
            fIsActive;


        /// <summary>
        /// Create a new DayPanel and associate it with the specified MonthPanel.
        /// </summary>
        /// <param name="mp">MonthPanel window.</param>
        public DayPanel(MonthPanel mp)
        {
            fMonthPanel = mp;
            fIsActive = false;

            this.Margin = new Padding(0);
            // The one-pixel left padding keeps a column free where OnPaint draws the dark-gray
            // separator between unhighlighted cells.
            this.Padding = new Padding(1, 0, 0, 0);
            this.Dock = DockStyle.Fill;
            fIsHighlighted = false;

            fToolStrip = new ToolStrip();
            fDateLabel = new ToolStripLabel();
            fDateLabel.Margin = new Padding(5, 0, 0, 0);
            fDateLabel.MouseDown += new MouseEventHandler((sender, e) =>
            {
                fMonthPanel.Highlight(this);
            });
            fDateLabel.DoubleClick += new EventHandler((sender, e) =>
            {
                fMonthPanel.Open(this);
            });
            fToolStrip.Items.Add(fDateLabel);
            fToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            fToolStrip.Renderer = TitleToolContentPanel.ToolStripRenderer;
            fToolStrip.MouseDown += new MouseEventHandler((sender, e) =>
            {
                fMonthPanel.Highlight(this);
            });
            fToolStrip.DoubleClick += new EventHandler((sender, e) =>
            {
                fMonthPanel.Open(this);
            });
            // Keys pressed while the strip or the link list has focus are passed to this panel's
            // OnKeyDown, so arrow navigation still works from a child control.
            fToolStrip.KeyDown += new KeyEventHandler((sender, e) =>
            {
                this.OnKeyDown(e);
            });


            fLinkLabelPanel = new LinkLabelPanel();
            fLinkLabelPanel.Dock = DockStyle.Fill;
            fLinkLabelPanel.ShowEmptyLabel = false;
            fLinkLabelPanel.BackColor = Color.White;
            fLinkLabelPanel.MouseDown += new MouseEventHandler((sender, e) =>
            {
                fMonthPanel.Highlight(this);
            });
            fLinkLabelPanel.KeyDown += new KeyEventHandler((sender, e) =>
            {
                    this.OnKeyDown(e);
            });

            // Docking is laid out in reverse z-order, so the ToolStrip added last takes the top
            // edge first and the Fill panel gets the space left below it.
            this.Controls.Add(fLinkLabelPanel);
            this.Controls.Add(fToolStrip);
        }

        #region Events
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.Right:
                    fMonthPanel.NavigateRight();
                    break;
                case Keys.Left:
                    fMonthPanel.NavigateLeft();
                    break;
                case Keys.Up:
                    fMonthPanel.NavigateUp();
                    break;
                case Keys.Down:
                    fMonthPanel.NavigateDown();
                    break;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (fIsHighlighted)
            {
                Padding = new Padding(1, 0, 1, 1);
                // Draws a black frame around the link area below the strip; one pixel is taken off
                // the width and height because the pen draws on the pixel at the right and bottom
                // edges. The wider padding set just above keeps the child from covering that
                // frame.
                e.Graphics.DrawRectangle(Pens.Black, 0, fToolStrip.Height, Width - 1, Height - fToolStrip.Height - 1);
                e.Graphics.DrawImage(HighlightBackgroundImage, 0, 0, Width + 1, fToolStrip.Height - 1);
            }
            else
            {
                Padding = new Padding(1, 0, 0, 0); 
                if (fLinkLabelPanel.Visible)
                {
                    e.Graphics.DrawLine(Pens.DarkGray, 0, 0, 0, this.Height);
                }
            }
        }
        #endregion

        #region Properties
        public DateTime Date
        {
            get { return fDate; }
            set
            {
                // DateTime.MinValue marks a blank cell, for a slot outside the month; the stored
                // date and the links are left as they were.
                if (value == DateTime.MinValue)
                {
                    fToolStrip.Visible = false;
                    fLinkLabelPanel.Visible = false;
                    fIsActive = false;
                }
                else
                {
                    fToolStrip.Visible = true;
                    fLinkLabelPanel.Visible = true;
                    fIsActive = true;
                    fDate = value;
                    // For a date that falls on a Monday the 3rd, the label reads "Monday 3".
                    fDateLabel.Text = fDate.DayOfWeek.ToString() + " " + fDate.Day.ToString();
                    fLinkLabelPanel.Clear();
                    foreach (DORVINIX.Tasks.Task task in Program.ActiveUserProfile.TaskList.Items)
                    {
                        // Only the date parts are compared, so a task ending at 14:30 on that day
                        // matches. The MonthPanel's filter can still exclude it.
                        if (task.EndTime.Date == fDate.Date && fMonthPanel.TaskFilter.PassesFilter(task))
                        {
                            AddTaskLink(task);
                        }
                    }
                }
                // Refresh repaints at once, so the content and the separator line match the new
                // visibility.
                this.Refresh();
            }
        }

        public bool IsActive
        {
            get { return fIsActive; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Add a link to the specified task.
        /// </summary>
        /// <param name="t">Task item</param>
        private void AddTaskLink( DORVINIX.Tasks.Task t )
        {
            // The lambda captures t, so each link navigates the active navigation tree to its own
            // task.
            EventHandler action = new EventHandler((sender,e)=>{
                    Program.ControlManager.ActiveNavigationTree.NavigateTo(t);
            });
            // The link text is the task name followed by its end time in the culture's short time
            // format.
            fLinkLabelPanel.AddLink(t.Name + " " + t.EndTime.ToShortTimeString(), Resources.Task16x16_White , action);
        }

       internal void Unhighlight()
        {
            fIsHighlighted = false;
            fToolStrip.Renderer = TitleToolContentPanel.ToolStripRenderer;
            this.Refresh();
        }

       internal void Highlight()
        {
            fIsHighlighted = true;
            fToolStrip.Renderer = HighlightRenderer;
            this.Refresh();
        }
        #endregion
    }
}
