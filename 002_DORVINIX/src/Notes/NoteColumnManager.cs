using System;
using System.Collections.Generic;
using DORVINIX.Core;

namespace DORVINIX.Notes
{
    /// <summary>
    /// A <see cref="ColumnManager<typeparamref name="Note"/>>"/> for describing the display of
    /// <see cref="Note"/> objects
    /// </summary>
    public class NoteColumnManager : ColumnManager<Note>
    {
        /// <summary>
        /// Initializes a new instance of the NoteColumnManager class
        /// </summary>
        public NoteColumnManager()
        {
        }

        /// <summary>
        /// The 6 available options for Note are: Name, Date Created, Properties, Contacts,
        /// Groups and Description
        /// </summary>
        /// <returns>A list of 6 strings containing column names</returns>
        protected override List<string> GetColumnNames()
        {
            // The names here must match the case labels in GetItemData exactly, because any name
            // that does not match shows an empty cell.
            return new List<string>() { "Name", "Date Created", "Properties", "Contacts", "Groups", "Description"};
        }

        /// <summary>
        /// Gets the specified item's data for the specified column
        /// </summary>
        /// <param name="columnName">The column to get data for</param>
        /// <param name="item">The Note to get data on</param>
        /// <returns>The Note's data for the column</returns>
        public override string GetItemData(string columnName, Note item)
        {
            switch (columnName)
            {
                case "Name":
                    return item.Name;
                case "Date Created":
                    // The short date format follows the current culture.
                    return item.DateCreated.ToShortDateString();
                case "Properties":
                    List<string> lstRealEstate = new List<string>();

                    foreach (DORVINIX.RealEstate.Property re in item.Properties)
                    {
                        lstRealEstate.Add(re.Name);
                    }

                    // Joins property names with commas and no prefix or suffix; no properties
                    // gives the result for an empty list.
                    return Galvevex.String.CreateVector(lstRealEstate, string.Empty, string.Empty, ",");
                case "Contacts":
                    List<string> lstContact = new List<string>();

                    foreach (DORVINIX.People.Contact con in item.Contacts)
                    {
                        // Contacts are shown "First Last", while OptionsManager shows them "Last,
                        // First".
                        lstContact.Add(con.FirstName + " " + con.LastName);
                    }

                    return Galvevex.String.CreateVector(lstContact, string.Empty, string.Empty, ",");
                case "Groups":
                    return item.GroupManager.ToString();
                case "Description":
                    return item.Description;
                // An unknown column name gives an empty string rather than an error.
                default:
                    return String.Empty;
            }
        }
    }
}
