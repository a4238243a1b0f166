using DORVINIX.Core;

namespace DORVINIX.Controls.Data
{
    public class AddressStateDataColumn<T> : DataColumn<T>
        where T : IListItem, IAddressItem
    {
        public AddressStateDataColumn()
            : base("State")
        {
        }

        /// <summary>
        /// Shows the state of the item's address.
        /// </summary>
        public override string GetData(T item)
        {
            return item.Address.State;
        }
    }
}
