using DORVINIX.Core;

namespace DORVINIX.Controls.Data {
    /// <summary>
    /// A <see cref="DataColumn&lt;T&gt;"/> which returns the object's Date Created.
    /// </summary>
    /// <typeparam name="T">The type of items displayed in this column</typeparam>
    public class DateCreatedDataColumn<T> : DataColumn<T>
        where T : IListItem, IDateCreatedItem {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:DateCreatedDataColumn&lt;T&gt;"/> class.
        /// </summary>
        public DateCreatedDataColumn() : base("Date Created") { }

        /// <summary>
        /// Gets the data in this column in string form to be displayed
        /// </summary>
        /// <param name="item">The item to retrieve information from</param>
        /// <returns></returns>
        public override string GetData(T item) {
            return item.DateCreated.ToShortDateString();
        }
    }
}
