namespace DORVINIX.Core
{
    /// <summary>
    /// Used by DataGridViewPanel to create a DataGridViewRow for a DataGridView.
    /// </summary>
    public interface IListItem
    {
        /// <summary>
        /// Returns one string per grid column, in column order.
        /// </summary>
        string[] GetListRowStrings();
    }
}
