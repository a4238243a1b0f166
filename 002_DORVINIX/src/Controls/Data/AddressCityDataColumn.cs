/*
 * Defines a data column headed "City" whose value for each item is the city in that item's
 * address.
 */
using DORVINIX.Core;

namespace DORVINIX.Controls.Data
{
	public class AddressCityDataColumn<T> : DataColumn<T>
		where T : IListItem, IAddressItem
	{
		public AddressCityDataColumn()
			: base("City")
		{
		}
		public override string GetData(T item) { return item.Address.City; }
	}
}
