/*
 * Turns a contact into the text of its grid cells: GetColumnNames fixes which columns exist and in
 * what order, and GetItemData maps each of those names back to one contact value. The two lists
 * are joined only by the literal strings, so a column renamed in one place and not the other shows
 * empty cells.
 */
using System;
using System.Collections.Generic;
using DORVINIX.Core;

namespace DORVINIX.People
{
    /// <summary>
    /// Grid columns of contacts, named after the contact's information fields.
    /// </summary>
    public class ContactColumnManager : ColumnManager<Contact>
    {
        protected override List<string> GetColumnNames()
        {
            return new List<string>(new string[]
            {"Last Name", "First Name", "Company", "Street Address", "City", "State", "Zip Code",
             "Home Phone", "Mobile Phone", "Fax", "Email", "Groups"});
        }

        /// <summary>
        /// The switch compares names exactly and case-sensitively, so a name that is not listed,
        /// even one differing only in case, yields String.Empty rather than an error.
        /// </summary>
        public override string GetItemData(string columnName, Contact item)
        {
            switch (columnName)
            {
                case "Last Name":
                    return item.LastName;
                case "First Name":
                    return item.FirstName;
                case "Company":
                    return item.CompanyName;
                // Address and GroupManager are created in the Contact constructor and have no
                // setter, so these reads do not meet a null on a constructed contact.
                case "Street Address":
                    return item.Address.StreetAddress;
                case "City":
                    return item.Address.City;
                case "State":
                    return item.Address.State;
                case "Zip Code":
                    return item.Address.ZipCode;
                case "Home Phone":
                    return item.HomePhoneNumber;
                case "Mobile Phone":
                    return item.MobilePhoneNumber;
                case "Fax":
                    return item.FaxNumber;
                case "Email":
                    return item.EmailAddress;
                case "Groups":
                    return item.GroupManager.ToString();
                default:
                    return String.Empty;
            }
        }
    }
}
