using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DORVINIX.Controls
{
    /// <summary>
    /// Shows one image file, centred and shrunk to fit a square of the given size (and the
    /// panel's own area, when that is smaller), keeping its aspect. Smaller images keep their size.
    /// </summary>
    public class ImagePanel : Control
    {
        private int fSize;
        private Image fImage;

        /// <summary>
        /// Creates an empty panel whose images are at most size pixels wide and high.
        /// </summary>
        public ImagePanel(int size)
        {
            fSize = size;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Loads and shows the file, releasing the image shown before.
        /// </summary>
        public string ImageFile
        {
            set
            {
                ReleaseImage();
                // Image.FromFile keeps the file locked while the image lives, so the picture is
                // copied into a bitmap of its own and the loaded image is let go at once.
                using (Image loaded = Image.FromFile(value))
                {
                    fImage = new Bitmap(loaded);
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Releases the image; the panel shows nothing until another file is set.
        /// </summary>
        public void Cleanup()
        {
            ReleaseImage();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (fImage == null)
                return;

            int maxWidth = Math.Min(fSize, ClientSize.Width);
            int maxHeight = Math.Min(fSize, ClientSize.Height);
            if (maxWidth <= 0 || maxHeight <= 0)
                return;

            float scale = Math.Min(1f, Math.Min((float)maxWidth / fImage.Width, (float)maxHeight / fImage.Height));
            int width = Math.Max(1, (int)(fImage.Width * scale));
            int height = Math.Max(1, (int)(fImage.Height * scale));

            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            e.Graphics.DrawImage(fImage, (ClientSize.Width - width) / 2, (ClientSize.Height - height) / 2,
                width, height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ReleaseImage();
            base.Dispose(disposing);
        }

        private void ReleaseImage()
        {
            if (fImage != null)
            {
                fImage.Dispose();
                fImage = null;
            }
        }
    }
}
