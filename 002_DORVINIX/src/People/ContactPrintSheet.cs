/*
 * A print sheet for contacts that offers fifteen field names for the user to choose from.
 */
using System.Collections.Generic;
using DORVINIX.Core;
using DORVINIX.MSOffice;
using DORVINIX.Xml;
using DORVINIX.Controls;

namespace DORVINIX.People
{
    public class ContactPrintSheet : PrintSheet<Contact>
    {
        protected override IEnumerable<object> GetAvailableFields()
        {
            // The strings are returned typed as object and begin with last name. Middle Name,
            // Title and Company appear here but are not among the columns
            // ContactColumnConfiguration offers.
            return new string[] {
                "Last Name",
                "First Name",
                "Middle Name",
                "Title",
                "Company",
                "Street Address",
                "City",
                "State",
                "Zip Code",
                "Home Phone",
                "Mobile Phone",
                "Fax",
                "Email",
                "Birthdate",
                "Deathdate"
            };
        }
    }
}
