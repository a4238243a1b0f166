/*
 * A thin vertical strip with a split cursor that sits beside a column button. It swaps to a
 * highlighted background image while the mouse is over the bound button and draws a dark gray line
 * along its right edge. Binding happens only through the LeftColumnButton setter.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DORVINIX.Core;

namespace DORVINIX.Controls.Data
{
    public class ColumnSeparatorPanel<T> : Panel where T : IListItem
    {
        private ColumnButton<T> fLeftColumnButton;

        public ColumnSeparatorPanel()
        {
            
            Cursor = Cursors.VSplit;
            BackgroundImage = Properties.Resources.ColumnBackground;
            BackgroundImageLayout = ImageLayout.Stretch;
            Width = 8;
        }

        public ColumnButton<T> LeftColumnButton
        {
            get { return fLeftColumnButton; }
            set
            {
                // The value must not be null, because the setter dereferences it at once to set
                // its back-reference and hook its mouse events.
                fLeftColumnButton = value;
                fLeftColumnButton.Separator = this;

                fLeftColumnButton.MouseEnter += new EventHandler((b, c) =>
                {
                    BackgroundImage = Properties.Resources.ColumnBackgroundHighlight;
                });

                fLeftColumnButton.MouseLeave += new EventHandler((b, c) =>
                {
                    BackgroundImage = Properties.Resources.ColumnBackground;
                });
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Width - 1 is the last pixel column inside the panel. With the default width of 8,
            // the line is drawn at x = 7 from top to bottom.
            e.Graphics.DrawLine(Pens.DarkGray, Width - 1, 0, Width - 1, Height);
        }
    }
}
