/*
 * Defines the grid columns for comps and the text each column shows. The names from GetColumnNames
 * are the keys GetItemData switches on, so each name must match exactly in both places; an unknown
 * name gives an empty string.
 */
using System;
using System.Collections.Generic;
using DORVINIX.Core;

namespace DORVINIX.RealEstate
{
    public class CompColumnManager : ColumnManager<Comp>
    {
        protected override List<string> GetColumnNames()
        {
            return new List<string>(new string[]
            {"Address", "City", "State", "Zip", "Groups", "Sell Date", "Sell Price"});
        }

        public override string GetItemData(string columnName, Comp item)
        {
            switch (columnName)
            {
                case "Address":
                    return item.Address.StreetAddress;
                case "City":
                    return item.Address.City;
                case "State":
                    return item.Address.State;
                case "Zip":
                    return item.Address.ZipCode;
                case "Groups":
                    return item.GroupManager.ToString();
                case "Sell Date":
                    return item.SellDate.ToShortDateString();
                case "Sell Price":
                    // Formats the sell price with plain ToString, with no currency formatting.
                    return item.SellPrice.ToString();
                default:
                    return String.Empty;
            }
        }
    }
}
