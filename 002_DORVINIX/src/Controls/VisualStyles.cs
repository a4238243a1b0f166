using System.Drawing;

namespace DORVINIX.Controls
{
    /// <summary>
    /// The look shared by the program's controls.
    /// </summary>
    public static class VisualStyles
    {
        /// <summary>
        /// Set by the field initializer, so it exists before any control's static initializer reads
        /// it.
        /// </summary>
        private static VisualStyle fCurrentStyle = new VisualStyle();
        private static Pen fBorderPen = new Pen(Color.Gray);

        /// <summary>
        /// Gets the gray pen used for control borders.
        /// </summary>
        public static Pen BorderPen
        {
            get { return fBorderPen; }
        }

        /// <summary>
        /// Gets the style in use.
        /// </summary>
        public static VisualStyle CurrentStyle
        {
            get { return fCurrentStyle; }
        }
    }
}
