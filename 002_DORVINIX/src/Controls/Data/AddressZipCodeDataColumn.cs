using DORVINIX.Core;

namespace DORVINIX.Controls.Data
{
    public class AddressZipCodeDataColumn<T> : DataColumn<T>
        where T : IListItem, IAddressItem
    {
        public AddressZipCodeDataColumn()
            : base("Zip Code")
        {
        }

        /// <summary>
        /// Shows the zip code of the item's address.
        /// </summary>
        public override string GetData(T item)
        {
            return item.Address.ZipCode;
        }
    }
}
