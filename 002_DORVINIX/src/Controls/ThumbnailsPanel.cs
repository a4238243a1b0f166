using System.Windows.Forms;
using System.Collections.Generic;

using Galvevex;
using System.Drawing;

namespace DORVINIX.Controls
{
	public class ThumbnailsPanel : FlowLayoutPanel
	{

		public ThumbnailsPanel(int thumbnailSize)
			: base()
		{
			BackColor = Color.White;
			AutoScroll = true;
			Padding = new Padding(6, 6, 6, 6);
		}

		public ThumbnailsPanel() : this(150) { }

		public List<string> ImageFiles
		{
			set
			{
				Cleanup();

				foreach (string s in value)
				{
					ImagePanel panel = new ImagePanel(148);
					panel.Size = new Size(150, 150);
					panel.Margin = new Padding(10);
					panel.ImageFile = s;
					Controls.Add(panel);
				}
			}
		}

		internal void Cleanup()
		{
			// A disposed control leaves Controls, so a copy is enumerated.
			foreach (Control ctrl in new System.Collections.ArrayList(Controls))
			{
				ctrl.Dispose();
			}

			this.Controls.Clear();
		}

	}

}
