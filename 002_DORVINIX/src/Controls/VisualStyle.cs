using System.Drawing;

namespace DORVINIX.Controls
{
    /// <summary>
    /// The colours and background images of one look. There are no image files: both images are
    /// drawn here as top-to-bottom gradients, and the controls stretch them over their bounds.
    /// </summary>
    public class VisualStyle
    {
        private Color fBackColor;
        private Image fDarkBarImage;
        private Image fGradientImage;

        /// <summary>
        /// Creates the default look: a pale blue-gray background, a dark slate bar for white title
        /// text, and a white-to-light-blue gradient for selected rows.
        /// </summary>
        public VisualStyle()
        {
            fBackColor = Color.FromArgb(236, 241, 248);
            fDarkBarImage = CreateGradient(64, 28, Color.FromArgb(92, 100, 114), Color.FromArgb(40, 44, 52));
            fGradientImage = CreateGradient(64, 24, Color.White, Color.FromArgb(200, 218, 242));
        }

        /// <summary>
        /// Gets the light colour used behind panels and on alternate grid rows.
        /// </summary>
        public Color BackColor
        {
            get { return fBackColor; }
        }

        /// <summary>
        /// Gets the dark bar drawn behind white title text.
        /// </summary>
        public Image DarkBarImage
        {
            get { return fDarkBarImage; }
        }

        /// <summary>
        /// Gets the light gradient drawn behind a selected list row.
        /// </summary>
        public Image GradientImage
        {
            get { return fGradientImage; }
        }

        /// <summary>
        /// Fills each row with its own blend of the two colours, so the image has no edge effects
        /// when it is stretched.
        /// </summary>
        private static Bitmap CreateGradient(int width, int height, Color top, Color bottom)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                for (int y = 0; y < height; y++)
                {
                    int r = top.R + (bottom.R - top.R) * y / (height - 1);
                    int gr = top.G + (bottom.G - top.G) * y / (height - 1);
                    int b = top.B + (bottom.B - top.B) * y / (height - 1);
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(r, gr, b)))
                    {
                        g.FillRectangle(brush, 0, y, width, 1);
                    }
                }
            }
            return bitmap;
        }
    }
}
