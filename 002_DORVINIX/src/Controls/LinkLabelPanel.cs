/*
 * Scrollable panel of links docked to the top, each calling its handler on click. A placeholder
 * label stands in while no link has been added. The LinkBehavior set on the panel applies to
 * existing and new links alike.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace DORVINIX.Controls
{
	public class LinkLabelPanel : UserControl
	{
		private Label fEmptyLabel;
		private LinkBehavior fLinkBehavior;

		public LinkLabelPanel()
		{
			fEmptyLabel = new Label();
			fEmptyLabel.Text = "No Items Available";
			fEmptyLabel.AutoEllipsis = true;
			fEmptyLabel.AutoSize = false;
			fEmptyLabel.Dock = DockStyle.Top;
			fEmptyLabel.Padding = new Padding(4);
			fLinkBehavior = LinkBehavior.HoverUnderline;
			Controls.Add(fEmptyLabel);
			this.AutoScroll = true;
		}

		public string EmptyText
		{
			get { return fEmptyLabel.Text; }
			set { fEmptyLabel.Text = value; }
		}
		public LinkBehavior LinkBehavior
		{
			get { return fLinkBehavior; }
			// Only a changed value is copied to every LinkLabel child. New links take the current
			// value when they are created.
			set
			{
				if (value != fLinkBehavior)
				{
					fLinkBehavior = value;
					foreach (Control c in Controls)
						if (c is LinkLabel)
							((LinkLabel)c).LinkBehavior = fLinkBehavior;
				}
			}
		}
		public bool ShowEmptyLabel
		{
			get { return fEmptyLabel.Visible; }
			// Clear re-adds the label without changing this flag, so a hidden label stays hidden.
			set { fEmptyLabel.Visible = value; }
		}
		public void Clear()
		{
			// Removes and disposes every link, and puts the empty label back.
			for (int i = Controls.Count - 1; i >= 0; i--)
				if (Controls[i] != fEmptyLabel)
					Controls[i].Dispose();
			// The empty label is never disposed, so it can be shown again here.
			Controls.Clear();
			Controls.Add(fEmptyLabel);
		}
		public void AddLink(string text, EventHandler handler)
		{
			AddLink(text, null, handler);
		}
		public void AddLink(string text, Image i, EventHandler handler)
		{
			// The placeholder leaves on the first link and returns only through Clear.
			Controls.Remove(fEmptyLabel);

			LinkLabel l = new LinkLabel();
			l.Text = text;
			l.AutoSize = false;
			l.AutoEllipsis = true;
			l.Padding = new Padding(4);
			l.Dock = DockStyle.Top;
			l.LinkBehavior = fLinkBehavior;
			// The handler gets the panel, not the link, as sender. A null handler fails only when
			// the link is clicked.
			l.Click += delegate { handler(this, EventArgs.Empty); };
			if (i != null)
			{
				l.TextAlign = ContentAlignment.MiddleLeft;
				// The leading spaces move the text right, clear of the left-aligned image.
				l.Text = "     " + l.Text;
				l.Image = i;
				l.ImageAlign = ContentAlignment.MiddleLeft;
			}
			Controls.Add(l);
		}
	}
}
