using System.Windows.Forms;
using DORVINIX.Core;

namespace DORVINIX.Controls.Data
{
    /// <summary>
    /// The heading button of one column, with the separator panel to its right.
    /// </summary>
    public class ColumnButton<T> : Button where T : IListItem
    {
        private DataColumn<T> fDataColumn;
        private ColumnSeparatorPanel<T> fSeparator;

        public DataColumn<T> DataColumn
        {
            get { return fDataColumn; }
            set { fDataColumn = value; }
        }

        public ColumnSeparatorPanel<T> Separator
        {
            get { return fSeparator; }
            set { fSeparator = value; }
        }
    }
}
