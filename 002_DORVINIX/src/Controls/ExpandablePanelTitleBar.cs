/*
 * Extends the open/close title bar with an optional icon box and a bold text label, both added on
 * the left after the base class's own controls. Setting the label text or switching the icon on or
 * off triggers a relayout, and the label sizes itself to its measured text.
 */
using System;
using System.Windows.Forms;

namespace DORVINIX.Controls
{
	public class ExpandablePanelTitleBar : OpenCloseTitleBar
	{
		private Panel fIconPanel;
		private Label fLabel;

		public ExpandablePanelTitleBar()
		{
			fIconPanel = new Panel();
			// The icon box starts at zero size, so it takes no room until ShowIcon is set to true.
			fIconPanel.Size = new System.Drawing.Size(0, 0);
			fIconPanel.BorderStyle = BorderStyle.FixedSingle;
			fIconPanel.BackgroundImageLayout = ImageLayout.Stretch;
			AddControl(fIconPanel, HorizontalAlignment.Left);

			fLabel = new Label();
			fLabel.BackColor = System.Drawing.Color.Transparent;
			fLabel.Font = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Bold);
			fLabel.TextChanged += new EventHandler(fLabel_TextChanged);
			AddControl(fLabel, HorizontalAlignment.Left);

			XEdgeSpacing = 5;
			XSpacing = 5;
		}

		private void fLabel_TextChanged(object sender, EventArgs e)
		{
			// The label is resized to fit its text so the layout can place the next control right
			// after it.
			System.Drawing.SizeF size;
			using (System.Drawing.Graphics g = CreateGraphics())
				size = g.MeasureString(fLabel.Text, fLabel.Font);
			fLabel.Size = new System.Drawing.Size((int) size.Width, (int) size.Height);
		}

		public string LabelText
		{
			get { return fLabel.Text; }
			set
			{
				fLabel.Text = value;
				// Setting Text has already fired the TextChanged handler, which resized the label,
				// so this relayout works with the new width.
				UpdateChildrenControls();
			}
		}

		public bool ShowIcon
		{
			set
			{
				// A 26x22 size shows the icon box, and a zero size hides it while leaving it in
				// the layout.
				if (value)
				{
					fIconPanel.Size = new System.Drawing.Size(26, 22);
				}
				else
				{
					fIconPanel.Size = new System.Drawing.Size(0, 0);
				}
				UpdateChildrenControls();
			}
		}

		public System.Drawing.Image Icon
		{
			set { fIconPanel.BackgroundImage = value; }
		}
	}
}
