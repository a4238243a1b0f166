/*
 * Creates five tool strip items once in the constructor, and Initialize adds them to the base
 * class's fToolStrip. Cleanup removes them again so that a later Initialize can add the same
 * objects back. Each button first moves the month panel and then refreshes the label from the
 * panel's MonthAndYear. The panel must therefore be given before Initialize or any click.
 */
using System;
using System.Windows.Forms;

namespace DORVINIX.Controls
{
    /// <summary>
    /// Tool strip of the calendar: previous and next month buttons around a label with the month
    /// shown, and a button that goes back to the current month.
    /// </summary>
    public class CalendarToolStripManager : ToolStripManager
    {
        private MonthPanel fMonthPanel;
        private ToolStripButton fPreviousButton;
        private ToolStripLabel fMonthLabel;
        private ToolStripButton fNextButton;
        private ToolStripSeparator fSeparator;
        private ToolStripButton fTodayButton;

        public CalendarToolStripManager()
        {
            fPreviousButton = new ToolStripButton("<");
            fPreviousButton.ToolTipText = "Previous Month";
            fPreviousButton.Click += delegate(object sender, EventArgs e)
            {
                // The label is refreshed after the panel changes month, so it reads the new month
                // and not the old one.
                fMonthPanel.PreviousMonth();
                UpdateMonthLabel();
            };

            fMonthLabel = new ToolStripLabel();

            fNextButton = new ToolStripButton(">");
            fNextButton.ToolTipText = "Next Month";
            fNextButton.Click += delegate(object sender, EventArgs e)
            {
                fMonthPanel.NextMonth();
                UpdateMonthLabel();
            };

            fSeparator = new ToolStripSeparator();

            fTodayButton = new ToolStripButton("Today");
            fTodayButton.ToolTipText = "Current Month";
            fTodayButton.Click += delegate(object sender, EventArgs e)
            {
                fMonthPanel.SetCurrentMonth();
                UpdateMonthLabel();
            };
        }

        /// <summary>
        /// Sets the month panel the buttons drive.
        /// </summary>
        public MonthPanel MonthPanel
        {
            // Write-only. The click handlers and UpdateMonthLabel all dereference this field, so
            // it is needed before Initialize runs.
            set { fMonthPanel = value; }
        }

        /// <summary>
        /// The label text is set before the items are added, so the strip never shows an empty
        /// month. The items go on in display order: previous, month, next, separator, today.
        /// </summary>
        public override void Initialize()
        {
            UpdateMonthLabel();
            fToolStrip.Items.Add(fPreviousButton);
            fToolStrip.Items.Add(fMonthLabel);
            fToolStrip.Items.Add(fNextButton);
            fToolStrip.Items.Add(fSeparator);
            fToolStrip.Items.Add(fTodayButton);
        }

        /// <summary>
        /// Removes just the items Initialize added and leaves any other items on the strip. The
        /// item objects and their handlers are kept for reuse.
        /// </summary>
        public override void Cleanup()
        {
            fToolStrip.Items.Remove(fPreviousButton);
            fToolStrip.Items.Remove(fMonthLabel);
            fToolStrip.Items.Remove(fNextButton);
            fToolStrip.Items.Remove(fSeparator);
            fToolStrip.Items.Remove(fTodayButton);
        }

        private void UpdateMonthLabel()
        {
            fMonthLabel.Text = fMonthPanel.MonthAndYear;
        }
    }
}
