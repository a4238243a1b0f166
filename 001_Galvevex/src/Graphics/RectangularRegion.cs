/*
 * Describes a rectangle whose four corners can each be rounded, sharp or bevelled, and paints it
 * with a fill brush and a border pen. Changing the bounds, the arc size or a corner rebuilds one
 * GraphicsPath, which Draw then fills and outlines. A TextureBrush background is refitted to the
 * bounds whenever the brush is set or the path is rebuilt. Setting Bounds raises BoundsChanged
 * after the rebuild.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Galvevex.Graphics
{
    public class RectangularRegion
    {
        public event EventHandler BoundsChanged;

        private GraphicsPath fGraphicsPath;
        private Brush fBackroundBrush;
        private Pen fBorderPen;
        private Rectangle fBounds;
        /// <summary>
        /// One entry per corner, indexed as UpdateGraphicsPath reads them: 0 top-right, 1
        /// bottom-right, 2 bottom-left, 3 top-left.
        /// </summary>
        private CornerType[] fCornerTypes;
        /// <summary>
        /// Width and height of each corner arc's bounding box, and the length a bevel or sharp
        /// corner takes from each side.
        /// </summary>
        private int fArcSize;

        public RectangularRegion()
        {
            // Defaults: 200 by 100 at the origin with 20-unit rounded corners, a white fill and a
            // black border.
            fBounds = new Rectangle(0, 0, 200, 100);
            fArcSize = 20;

            fBackroundBrush = Brushes.White;
            fBorderPen = Pens.Black;

            fCornerTypes = new CornerType[4];

            for (int i = 0; i < fCornerTypes.Length; i++)
            {
                fCornerTypes[i] = CornerType.Rounded;
            }

            // Draw needs a path, so it is built at construction.
            UpdateGraphicsPath();
        }

        public Brush BackgroundBrush{
            set{
                fBackroundBrush = value;

                // The texture is moved to the bounds' top-left and scaled so one copy of its image
                // spans the bounds; e.g. a 100 by 50 image on 200 by 100 bounds scales by 2 on
                // both axes.
                if (fBackroundBrush is TextureBrush)
                {
                    TextureBrush tb = (TextureBrush)fBackroundBrush;

                    tb.ResetTransform();
                    tb.TranslateTransform(fBounds.X, fBounds.Y);
                    tb.ScaleTransform((float)fBounds.Width / tb.Image.Width, (float)fBounds.Height / tb.Image.Height);
                }
            }
        }

        public Pen BorderPen{
            set{fBorderPen = value;}
        }

        public Rectangle Bounds{
            set
            {
                fBounds = value;

                // The path is rebuilt before BoundsChanged fires, so handlers already see the new
                // shape.
                UpdateGraphicsPath();

                if (BoundsChanged != null)
                    BoundsChanged(this, EventArgs.Empty);
            }

            get { return fBounds; }
        }

        public int ArcSize
        {
            get { return fArcSize; }
            set {
                // Zero is accepted; a negative value throws and leaves the current size and path
                // unchanged.
                if (value >= 0)
                {
                    fArcSize = value;
                    UpdateGraphicsPath();
                }
                else
                {
                    throw new ArgumentException("ArcSize cannot be less than zero.");
                }
            }
        }

        public void SetCorner(CornerPosition pos, CornerType type){
            // The enum value is used directly as the array index, so it must lie from 0 to 3 or an
            // IndexOutOfRangeException is thrown.
            fCornerTypes[(int)pos] = type;

            UpdateGraphicsPath();
        }

        public void SetBounds(int x, int y, int width, int height) {
            Bounds = new Rectangle(x, y, width, height);
        }

        public void SetBounds(Rectangle r) {
            Bounds = r;
        }

        /// <summary>
        /// Traces the outline clockwise: top side, top-right corner, right side, bottom-right,
        /// bottom side, bottom-left, left side, top-left. GraphicsPath joins consecutive segments
        /// of one figure with a line, so each corner only adds its own piece.
        /// </summary>
        private void UpdateGraphicsPath()
        {
            // A new path is built on each change, and the previous one is disposed.
            if (fGraphicsPath != null)
                fGraphicsPath.Dispose();
            fGraphicsPath = new GraphicsPath();

            // The texture is refitted here too, keeping it aligned after the bounds change.
            if (fBackroundBrush is TextureBrush)
            {
                TextureBrush tb = (TextureBrush)fBackroundBrush;

                tb.ResetTransform();
                tb.TranslateTransform(fBounds.X, fBounds.Y);
                tb.ScaleTransform((float)fBounds.Width / tb.Image.Width, (float)fBounds.Height / tb.Image.Height);
            }


            // Top Line
            fGraphicsPath.AddLine(fBounds.X + fArcSize / 2, fBounds.Y, fBounds.X + fBounds.Width - fArcSize, fBounds.Y);


            switch (fCornerTypes[0])
            {
                case CornerType.Rounded:
                    // With the defaults this is a 20 by 20 box at (180, 0), sweeping from 270 to
                    // 360 degrees, i.e. from the top edge down into the right edge.
                    fGraphicsPath.AddArc(fBounds.X + fBounds.Width - fArcSize, fBounds.Y, fArcSize, fArcSize, 270, 90);
                    break;
                case CornerType.Sharp:
                    // Sharp
                    fGraphicsPath.AddLine(fBounds.X + fBounds.Width - fArcSize, fBounds.Y, fBounds.X + fBounds.Width, fBounds.Y);
                    fGraphicsPath.AddLine(fBounds.X + fBounds.Width, fBounds.Y + fArcSize, fBounds.X + fBounds.Width, fBounds.Y + fArcSize);
                    break;
                case CornerType.Bevel:
                    // Bevel
                    fGraphicsPath.AddLine(fBounds.X + fBounds.Width - fArcSize, fBounds.Y, fBounds.X + fBounds.Width, fBounds.Y + fArcSize);
                    break;
            }


            // Right Line
            fGraphicsPath.AddLine(fBounds.X + fBounds.Width, fBounds.Y + fArcSize, fBounds.X + fBounds.Width, fBounds.Y + fBounds.Height - fArcSize);

            switch (fCornerTypes[1])
            {
                case CornerType.Rounded:
                    fGraphicsPath.AddArc(fBounds.X + fBounds.Width - fArcSize, fBounds.Y + fBounds.Height - fArcSize, fArcSize, fArcSize, 0, 90);
                    break;
                case CornerType.Sharp:
                    fGraphicsPath.AddLine(fBounds.X + fBounds.Width, fBounds.Y + fBounds.Height - fArcSize, fBounds.X + fBounds.Width, fBounds.Y + fBounds.Height);
                    fGraphicsPath.AddLine(fBounds.X + fBounds.Width, fBounds.Y + fBounds.Height, fBounds.X + fBounds.Width - fArcSize, fBounds.Y + fBounds.Height);
                    break;
                case CornerType.Bevel:
                    fGraphicsPath.AddLine(fBounds.X + fBounds.Width, fBounds.Y + fBounds.Height - fArcSize, fBounds.X + fBounds.Width - fArcSize, fBounds.Y + fBounds.Height);
                    break;
            }

            // Bottom Line
            fGraphicsPath.AddLine(fBounds.X + fBounds.Width - fArcSize, fBounds.Y + fBounds.Height, fBounds.X + fArcSize, fBounds.Y + fBounds.Height);


            switch (fCornerTypes[2])
            {
                case CornerType.Rounded:
                    fGraphicsPath.AddArc(fBounds.X, fBounds.Y + fBounds.Height - fArcSize, fArcSize, fArcSize, 90, 90);
                    break;
                case CornerType.Sharp:
                    fGraphicsPath.AddLine(fBounds.X + fArcSize, fBounds.Y + fBounds.Height, fBounds.X, fBounds.Y + fBounds.Height);
                    fGraphicsPath.AddLine(fBounds.X, fBounds.Y + fBounds.Height, fBounds.X, fBounds.Y + fBounds.Height - fArcSize);
                    break;
                case CornerType.Bevel:
                    fGraphicsPath.AddLine(fBounds.X + fArcSize, fBounds.Y + fBounds.Height, fBounds.X, fBounds.Y + fBounds.Height - fArcSize);
                    break;
            }

            // Left Line
            fGraphicsPath.AddLine(fBounds.X , fBounds.Y + fBounds.Height - fArcSize, fBounds.X, fBounds.Y + fArcSize);

            // Top Left
            switch (fCornerTypes[3])
            {
                case CornerType.Rounded:
                    fGraphicsPath.AddArc(fBounds.X, fBounds.Y, fArcSize, fArcSize,180, 90);
                    break;
                case CornerType.Sharp:
                    fGraphicsPath.AddLine(fBounds.X, fBounds.Y + fArcSize, fBounds.X, fBounds.Y);
                    fGraphicsPath.AddLine(fBounds.X, fBounds.Y, fBounds.X + fArcSize, fBounds.Y);
                    break;
                case CornerType.Bevel:
                    fGraphicsPath.AddLine(fBounds.X, fBounds.Y + fArcSize , fBounds.X + fArcSize, fBounds.Y);
                    break;


            }
        }

        public void Draw(System.Drawing.Graphics g)
        {
            // The region is disposed right after filling; the border is drawn afterwards so it
            // lies on top of the fill.
            using (Region region = new Region(fGraphicsPath))
                g.FillRegion(fBackroundBrush, region);
            g.DrawPath(fBorderPen, fGraphicsPath);
        }
    }
}
