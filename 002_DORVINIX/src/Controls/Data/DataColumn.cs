using DORVINIX.Core;

namespace DORVINIX.Controls.Data
{
    /// <summary>
    /// One column of a custom list: its heading, the text it shows for an item, and its width
    /// and position, which the heading panel sets and the list rows follow.
    /// </summary>
    public abstract class DataColumn<T> where T : IListItem
    {
        private string fName;
        private int fWidth;
        private int fX;

        /// <summary>
        /// A new column is 100 pixels wide, at X = 0 until the heading panel lays it out.
        /// </summary>
        protected DataColumn(string name)
        {
            fName = name;
            fWidth = 100;
            fX = 0;
        }

        /// <summary>
        /// The text this column shows for the item.
        /// </summary>
        public abstract string GetData(T item);

        /// <summary>
        /// The heading of the column.
        /// </summary>
        public string Name
        {
            get { return fName; }
        }

        public int Width
        {
            get { return fWidth; }
            set { fWidth = value; }
        }

        /// <summary>
        /// The left edge of the column within the row.
        /// </summary>
        public int X
        {
            get { return fX; }
            set { fX = value; }
        }
    }
}
