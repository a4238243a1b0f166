using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DORVINIX.RealEstate;
using DORVINIX.Properties;

namespace DORVINIX.Controls
{
    /// <summary>
    /// Holds the <see cref="ImageList"/> used by <see cref="TreeView"/> nodes to display their image.
    /// </summary>
    public class TreeViewImageList
    {
        /// <summary>
        /// Contains the ImageList for use by <see cref="TreeViewFileNode"/> objects
        /// </summary>
        private ImageList fImageList;
        /// <summary>
        /// Descriptions of the images
        /// </summary>
        private List<string> fDescriptions;

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeViewImageList"/> class.
        /// </summary>
        public TreeViewImageList()
        {
            // The image order sets the indexes that tree nodes use, so a new image goes at the end
            // or every later index moves.
            fDescriptions = new List<string>();
            fImageList = new ImageList();
            fImageList.ColorDepth = ColorDepth.Depth32Bit;
            fImageList.ImageSize = new Size(16, 16);

            fImageList.Images.Add(Resources.HouseIcon);                 //0     - Property
            fImageList.Images.Add(Resources.TreeViewFolderIcon);        //1     - Folder
            fImageList.Images.Add(Resources.TreeViewItemIcon);          //2     - Item1
            fImageList.Images.Add(Resources.TreeViewItem2Icon);         //3     - Item2
            fImageList.Images.Add(Resources.TreeViewItem3Icon);         //4     - Item3
            fImageList.Images.Add(Resources.TreeViewItem4Icon);         //5     - Item4
            fImageList.Images.Add(Resources.ContactIcon);               //6     - Contact
            fImageList.Images.Add(Resources.Task16x16_White);           //7     - Task
            fImageList.Images.Add(Resources.TreeViewWordIcon);          //8     - Word Document
            fImageList.Images.Add(Resources.TreeViewExcelIcon);         //9     - Excel Document
            fImageList.Images.Add(Resources.Document_16x16_White);      //10    - Document
            fImageList.Images.Add(Resources.Word16x16);                 //11    - Word Document
            fImageList.Images.Add(Resources.Excel16x16);                //12    - Excel Document
            fImageList.Images.Add(Resources.Document16White);           //13    - Document
            fImageList.Images.Add(Resources.Note16White);               //14    - Note
            fImageList.Images.Add(Resources.Magnify16x16White);         //15    - Workbook
            fImageList.Images.Add(Resources.Lock16White);               //16    - PDF
            fImageList.Images.Add(Resources.Image16White);              //17    - Image

            // Only the first two images have descriptions, so GetIndex finds "Property" as 0 and
            // "Folder" as 1 and nothing else.
            fDescriptions.Add("Property");
            fDescriptions.Add("Folder");
        }

        /// <summary>
        /// Gets the image list.
        /// </summary>
        public ImageList ImageList
        {
            get { return fImageList; }
        }

        /// <summary>
        /// Gets the index of the image with the specified description.
        /// </summary>
        /// <param name="description">The description.</param>
        /// <returns></returns>
        public int GetIndex(string description)
        {
            // The match is exact and case-sensitive.
            return fDescriptions.IndexOf(description);
        }
    }
}
