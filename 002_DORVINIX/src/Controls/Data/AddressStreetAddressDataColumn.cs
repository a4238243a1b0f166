/*
 * Supplies a list column titled "Street Address" whose cell text for each item is the street line
 * of that item's address.
 */
using DORVINIX.Core;

namespace DORVINIX.Controls.Data
{
	public class AddressStreetAddressDataColumn<T> : DataColumn<T>
		where T : IListItem, IAddressItem
	{
		public AddressStreetAddressDataColumn()
			: base("Street Address")
		{ }

		#region IDataColumn Members

		public override string GetData(T item)
		{
			return item.Address.StreetAddress;
		}

		#endregion
	}
}
