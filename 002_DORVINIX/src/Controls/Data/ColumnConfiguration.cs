using System.Collections.Generic;
using DORVINIX.Core;

namespace DORVINIX.Controls.Data
{
    /// <summary>
    /// The columns a custom list of one item type can show; subclasses fill fAvailableColumns in
    /// their constructors, in the order the columns are offered.
    /// </summary>
    public abstract class ColumnConfiguration<T> where T : IListItem
    {
        protected List<DataColumn<T>> fAvailableColumns;

        protected ColumnConfiguration()
        {
            fAvailableColumns = new List<DataColumn<T>>();
        }

        public IEnumerable<DataColumn<T>> AvailableColumns
        {
            get { return fAvailableColumns; }
        }
    }
}
