/*
 * A user control that lines up child controls in three horizontal groups (left, right and centred)
 * across its width, and places each child vertically by one shared alignment setting. AddControl
 * and RemoveControl keep the group lists in step with the Controls collection. Resizing the bar,
 * or resizing any added child, runs UpdateChildrenControls again to reposition every grouped
 * child.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace DORVINIX.Controls
{
    public class TitleBar : UserControl
    {
        #region Variables

        /// <summary>
        /// Each list keeps insertion order, and that order is the layout order: outward from the
        /// edge for the left and right groups, and left to right for the centre group.
        /// </summary>
        private List<Control> fLeftAlignedControls;
        private List<Control> fRightAlignedControls;
        private List<Control> fCenterAlignedControls;

        private VerticalAlignment fVerticalAlignment;

        /// <summary>
        /// The edge spacings are margins from the bar's borders, while XSpacing is the gap between
        /// neighbouring children in a group.
        /// </summary>
        private int fXEdgeSpacing;
        private int fYEdgeSpacing;
        private int fXSpacing;
        #endregion

        #region Constructor
        public TitleBar()
        {
            fLeftAlignedControls = new List<Control>();
            fRightAlignedControls = new List<Control>();
            fCenterAlignedControls = new List<Control>();
            this.Resize += TitleBar_Resize;
            fVerticalAlignment = VerticalAlignment.Center;
            fXEdgeSpacing = 5;
            fYEdgeSpacing = 2;
            fXSpacing = 10;
            this.BackgroundImageLayout = ImageLayout.Stretch;
        }
        #endregion

        #region Properties
        public VerticalAlignment VerticalAlignment
        {
            get { return fVerticalAlignment; }
            set
            {
                fVerticalAlignment = value;
                UpdateChildrenControls();
            }
        }

        /// <summary>
        /// These setters only store the value and do not rerun the layout, so a new spacing shows
        /// at the next resize, add or remove.
        /// </summary>
        public int XEdgeSpacing
        {
            get { return fXEdgeSpacing; }
            set { fXEdgeSpacing = value; }
        }
        public int YEdgeSpacing
        {
            get { return fYEdgeSpacing; }
            set { fYEdgeSpacing = value; }
        }

        public int XSpacing
        {
            get { return fXSpacing; }
            set { fXSpacing = value; }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Any alignment other than Left or Right goes into the centre group.
        /// </summary>
        public void AddControl(Control c, HorizontalAlignment alignment)
        {
            if (alignment == HorizontalAlignment.Left)
            {
                fLeftAlignedControls.Add(c);
            }
            else if (alignment == HorizontalAlignment.Right)
            {
                fRightAlignedControls.Add(c);
            }
            else
            {
                fCenterAlignedControls.Add(c);
            }
            c.Resize += new EventHandler(c_Resize);
            this.Controls.Add(c);
            UpdateChildrenControls();
        }

        /// <summary>
        /// Running the layout here means a change made through Bounds or Location repositions the
        /// children right away.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, height, specified);
            UpdateChildrenControls();
        }
        private void c_Resize(object sender, EventArgs e)
        {
            UpdateChildrenControls();
        }

        public void RemoveControl(Control c)
        {
            this.Controls.Remove(c);
            fLeftAlignedControls.Remove(c);
            fRightAlignedControls.Remove(c);
            fCenterAlignedControls.Remove(c);
            UpdateChildrenControls();
        }

        /// <summary>
        /// For example, with bar height 30, child height 20 and YEdgeSpacing 2, Center gives 5 and
        /// Bottom gives 8. A child taller than the bar gets a negative top.
        /// </summary>
        private int GetTop(Control c)
        {
            switch (fVerticalAlignment)
            {
                case VerticalAlignment.Center:
                    return (this.Height - c.Height) / 2;

                case VerticalAlignment.Top:
                    return fYEdgeSpacing;

                case VerticalAlignment.Bottom:
                    return this.Height - c.Height - fYEdgeSpacing;
            default:
                return (this.Height - c.Height ) / 2;

            }
        }
        protected void UpdateChildrenControls()
        {
            int pos = fXEdgeSpacing;
            foreach (Control c in fLeftAlignedControls)
            {
                c.SetBounds(pos, this.GetTop(c), c.Width, c.Height);
                pos += c.Width + fXSpacing;
            }
            // The right group walks leftward. With width 200 and edge spacing 5, a 40-wide first
            // child lands at 155, and the next one ends at 145.
            pos = this.Width - fXEdgeSpacing;
            foreach (Control c in fRightAlignedControls)
            {
                c.SetBounds(pos - c.Width, this.GetTop(c), c.Width, c.Height);
                pos -= (c.Width + fXSpacing);
            }
            // The gaps count is one less than the number of children. With widths 30 and 50, gap
            // 10 and bar width 200, the total is 90, so the children start at 55 and 95.
            int totalSpace = (fCenterAlignedControls.Count - 1) * fXSpacing;
            foreach (Control c in fCenterAlignedControls)
            {
                totalSpace += c.Width;
            }
            pos = (this.Width - totalSpace) / 2;
            foreach (Control c in fCenterAlignedControls)
            {
                c.SetBounds(pos, this.GetTop(c), c.Width, c.Height);
                pos += c.Width + fXSpacing;
            }
        }
        #endregion

        /// <summary>
        /// base.OnResize also raises Resize, so TitleBar_Resize lays the children out again right
        /// after this.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateChildrenControls();
        }

        private void TitleBar_Resize(object sender, EventArgs e)
        {
            this.UpdateChildrenControls();
        }
    }
}
