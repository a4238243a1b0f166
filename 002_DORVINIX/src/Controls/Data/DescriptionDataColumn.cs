/*
 * A data column built with the name "Description" that shows, for each item, the text of its
 * Description property.
 */
using DORVINIX.Core;
using DORVINIX.Controls.Data;

namespace DORVINIX.Controls.Data
{
    public class DescriptionDataColumn<T> : DataColumn<T> where T : IListItem, IDescriptionItem
    {
        public DescriptionDataColumn()
            : base("Description")
        {
            
        }

        public override string GetData(T item)
        {
 	         return item.Description;
        }
    }
}
