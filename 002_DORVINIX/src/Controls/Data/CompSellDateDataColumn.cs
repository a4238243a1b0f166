/*
 * Shows a comparable's sell date as a column cell, formatted as a short date in the current
 * culture.
 */
using System.Windows.Forms;

using DORVINIX.RealEstate;

namespace DORVINIX.Controls.Data
{
    public class CompSellDateDataColumn : DataColumn<Comp>
    {
        public CompSellDateDataColumn()
            : base("Sell Date")
        {

        }



        public override string GetData(Comp item)
        {
            return item.SellDate.ToShortDateString();
        }
    }
}
