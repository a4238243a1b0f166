/*
 * Maps a property to its grid cell texts: GetColumnNames lists the columns in display order, and
 * GetItemData looks each name up again to find the matching property value. The two are linked
 * only by the literal strings.
 */
using System;
using System.Collections.Generic;
using DORVINIX.Core;

namespace DORVINIX.RealEstate
{
    /// <summary>
    /// Grid columns of properties, named after the property's information fields.
    /// </summary>
    public class PropertyColumnManager : ColumnManager<Property>
    {
        protected override List<string> GetColumnNames()
        {
            return new List<string>(new string[]
            {"Name", "Street Address", "City", "State", "Zip Code", "School District",
             "Square Footage", "Bedrooms", "Bathrooms", "Groups"});
        }

        /// <summary>
        /// Unlisted or mis-cased names yield String.Empty, so a stray column stays blank instead of
        /// throwing.
        /// </summary>
        public override string GetItemData(string columnName, Property item)
        {
            switch (columnName)
            {
                case "Name":
                    return item.Name;
                case "Street Address":
                    return item.Address.StreetAddress;
                case "City":
                    return item.Address.City;
                case "State":
                    return item.Address.State;
                case "Zip Code":
                    return item.Address.ZipCode;
                case "School District":
                    return item.SchoolDistrict;
                // Square footage, bedrooms and bathrooms are held as text and returned as they
                // are, with no number formatting.
                case "Square Footage":
                    return item.SquareFootage;
                case "Bedrooms":
                    return item.Bedrooms;
                case "Bathrooms":
                    return item.Bathrooms;
                case "Groups":
                    return item.GroupManager.ToString();
                default:
                    return String.Empty;
            }
        }
    }
}
