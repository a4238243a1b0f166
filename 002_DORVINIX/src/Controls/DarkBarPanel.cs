/*
 * Builds a fixed-height title bar whose background image comes from the current visual style and
 * is loaded again whenever system colors change. A bold title label is placed on the left through
 * the base AddControl. The label is resized to fit its text each time the text changes. Buttons
 * passed to AddButton go on the right and are kept in a list, so ClearButtons can remove and
 * dispose them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DORVINIX.Core;
using System.Xml.Serialization;
using System.Drawing;

namespace DORVINIX.Controls
{
    public class DarkBarPanel : TitleBar
    {
        public const int DefaultHeight = 28;

        private List<ToolBarButton> fButtons;
        private Label fTitleLabel;


        public DarkBarPanel()
            : base()
        {
            BackgroundImage = VisualStyles.CurrentStyle.DarkBarImage;
            BorderStyle = System.Windows.Forms.BorderStyle.None;
            ForeColor = Color.White;
            Height = DefaultHeight;
            fButtons = new List<ToolBarButton>();
            BackgroundImageLayout = ImageLayout.Stretch;
            SystemColorsChanged += new EventHandler(DarkBarPanel_SystemColorsChanged);
            DarkBarPanel_SystemColorsChanged(null, EventArgs.Empty);

            fTitleLabel = new Label();
            fTitleLabel.Font = new Font("Arial", 12, FontStyle.Bold);
            fTitleLabel.TextChanged += new EventHandler(fTitleLabel_TextChanged);
            AddControl(fTitleLabel, HorizontalAlignment.Left);
        }

        /// <summary>
        /// Measures the new text with this panel's graphics and sizes the label to match, dropping
        /// any fractions; for example, 83.6 by 18.9 becomes 83 by 18.
        /// </summary>
        private void fTitleLabel_TextChanged(object sender, EventArgs e)
        {
            SizeF size;
            using (Graphics g = this.CreateGraphics())
                size = g.MeasureString(fTitleLabel.Text, fTitleLabel.Font);
            fTitleLabel.Size = new Size((int)size.Width, (int)size.Height);
        }

        private void DarkBarPanel_SystemColorsChanged(object sender, EventArgs e)
        {
            BackgroundImage = VisualStyles.CurrentStyle.DarkBarImage;
        }

        public void AddButton(ToolBarButton button)
        {
            fButtons.Add(button);
            AddControl(button, HorizontalAlignment.Right);
        }

        /// <summary>
        /// Removes each tracked button from the bar and disposes it, then empties the list so that
        /// buttons added later start from an empty set.
        /// </summary>
        public void ClearButtons()
        {
            foreach (ToolBarButton button in fButtons)
            {
                RemoveControl(button);
                button.Dispose();
            }
            fButtons.Clear();
        }

        public string Title
        {
            get { return fTitleLabel.Text; }
            set { fTitleLabel.Text = value; }
        }
    }
}
