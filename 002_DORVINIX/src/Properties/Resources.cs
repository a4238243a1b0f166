/*
 * Serves each image the program asks for by name, and every property, whatever its name, returns
 * the same thing: a fresh 16x16 transparent bitmap from CreatePlaceholder. Nothing is cached and
 * the class holds no state, so there is no order of calls to keep and nothing is shared between
 * callers. Because every read allocates, the caller owns the returned Bitmap and should dispose it
 * when done. Two reads of the same property give two distinct objects, so comparing them by
 * reference is always false.
 */
using System.Drawing;

// The program's images are missing: there is no Resources.resx and no image file. Every member
// below is a blank placeholder, a transparent 16x16 bitmap made in code, so the buttons, menus
// and tree nodes that use one show no picture until real art is added.

namespace DORVINIX.Properties
{
    /// <summary>
    /// The program's images, by the names the code uses. Each get returns a new bitmap, as a
    /// resource manager would.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Despite the 14 in the name, the size is 16x16 like every other entry here.
        /// </summary>
        internal static Bitmap CloseWhite14Transparent
        {
            get { return CreatePlaceholder(); }
        }

        /// <summary>
        /// ColumnBackground and ColumnBackgroundHighlight return identical images, so drawing one
        /// in place of the other changes nothing on screen.
        /// </summary>
        internal static Bitmap ColumnBackground
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap ColumnBackgroundHighlight
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap ContactIcon
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap ContactImageTransparent
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap CopyImageTransparent
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap CutImage1
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap DarkOrangeButton
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap Delete16Transparent
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap DeleteImageTransparent
        {
            get { return CreatePlaceholder(); }
        }

        /// <summary>
        /// Document16White and Document_16x16_White differ only in name; each read of either
        /// returns a new, equal blank image.
        /// </summary>
        internal static Bitmap Document16White
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap Document_16x16_White
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap Excel16x16
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap ExcelTransparent
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap Help16Transparent
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap HouseIcon
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap HouseImageTransparent
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap Image16Transparent
        {
            get { return CreatePlaceholder(); }
        }

        /// <summary>
        /// Entries whose names say White are as transparent as those that say Transparent, since
        /// all of them come from CreatePlaceholder.
        /// </summary>
        internal static Bitmap Image16White
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap Lock16White
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap Magnify16x16White
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap Mail16Transparent
        {
            get { return CreatePlaceholder(); }
        }

        /// <summary>
        /// MinusImage and PlusImage both come back blank, so anything told apart only by these two
        /// pictures looks the same.
        /// </summary>
        internal static Bitmap MinusImage
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap NewData16Transparent
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap NewDocument16Transparent
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap NewFolder16Transparent
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap Note16White
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap OpenIcon2
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap PasteIcon
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap PlusImage
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap PrintIcon
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap RedoIcon
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap SaveIcon
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap Sort16Transparent
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap Task16x16_Transparent
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap Task16x16_White
        {
            get { return CreatePlaceholder(); }
        }

        /// <summary>
        /// Reading one of these inside a paint or per-node loop allocates a new bitmap each time; a
        /// caller that draws repeatedly can read it once and keep it.
        /// </summary>
        internal static Bitmap TreeViewExcelIcon
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap TreeViewFolderIcon
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap TreeViewItem2Icon
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap TreeViewItem3Icon
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap TreeViewItem4Icon
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap TreeViewItemIcon
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap TreeViewWordIcon
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap UndoIcon
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap VSClassTransparent
        {
            get { return CreatePlaceholder(); }
        }

        /// <summary>
        /// Word16x16 and WordTransparent, like the Excel pair above, give the same result as each
        /// other.
        /// </summary>
        internal static Bitmap Word16x16
        {
            get { return CreatePlaceholder(); }
        }

        internal static Bitmap WordDocument16White
        {
            get { return CreatePlaceholder(); }
        }

        /// <summary>
        /// A new image name is added as one more property whose getter returns CreatePlaceholder(),
        /// like this one.
        /// </summary>
        internal static Bitmap WordTransparent
        {
            get { return CreatePlaceholder(); }
        }

        /// <summary>
        /// A new Bitmap starts fully transparent, which is the blank image.
        /// </summary>
        private static Bitmap CreatePlaceholder()
        {
            // The size-only constructor uses a 32-bit ARGB format with every pixel zero, so alpha
            // is zero everywhere and the image lets the background show through.
            return new Bitmap(16, 16);
        }
    }
}
