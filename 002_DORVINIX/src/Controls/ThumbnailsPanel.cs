/*
 * Scrolling white flow panel of fixed-size image thumbnails. Assigning a list of file paths first
 * disposes all existing thumbnails, then adds one image panel per path, in list order.
 */
using System.Windows.Forms;
using System.Collections.Generic;

using Galvevex;
using System.Drawing;

namespace DORVINIX.Controls
{
	public class ThumbnailsPanel : FlowLayoutPanel
	{

		private int fThumbnailSize;

		public ThumbnailsPanel(int thumbnailSize)
			: base()
		{
			fThumbnailSize = thumbnailSize;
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
					// The image is two pixels smaller than its square panel, so the default size
					// of 150 gives a 148-pixel image in a 150-pixel box.
					ImagePanel panel = new ImagePanel(fThumbnailSize - 2);
					panel.Size = new Size(fThumbnailSize, fThumbnailSize);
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
