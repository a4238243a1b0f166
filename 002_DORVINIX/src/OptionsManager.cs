/*
 * Turns a contact, property or task into the row of strings a grid shows for it, picking the
 * formatter by the object's runtime type. Each formatter returns a fixed, short set of fields in
 * column order.
 */
using System;
using System.Collections.Generic;

namespace DORVINIX
{
    /// <summary>
    /// Used to determine what the fields are for an item in a DataGridView
    /// </summary>
    public class OptionsManager
    {
        /// <summary>
        /// Retrieves the column data for a particular item
        /// </summary>
        /// <param name="item">The item to get data on</param>
        /// <returns>String array of column data for the item</returns>
        public String[] GetDisplayData(object item)
        {
            // Only reached as the empty result for unmatched objects; each matched type returns
            // its own array.
            List<String> newItemData = new List<string>();
            
            if (item is DORVINIX.People.Contact)
            {
                return GetContactData((DORVINIX.People.Contact)item);
            }
            else if (item is DORVINIX.RealEstate.Property)
            {
                return GetPropertyData((DORVINIX.RealEstate.Property)item);
            }
            else if (item is DORVINIX.Tasks.Task)
            {
                return GetTaskData((DORVINIX.Tasks.Task)item);
            }

            // Any other type, or null (the is checks all fail), yields an empty array instead of
            // an exception.
            return newItemData.ToArray();
        }

        public String[] GetContactData(DORVINIX.People.Contact c)
        {
            List<string> list = new List<string>();
            // One column shows the name as "Last, First"; phone and email follow it unchanged.
            list.Add(c.LastName + ", " + c.FirstName);
            list.Add(c.HomePhoneNumber);
            list.Add(c.EmailAddress);
            return list.ToArray();
        }

        public String[] GetPropertyData(DORVINIX.RealEstate.Property p)
        {
            List<string> newItemData = new List<string>();

            newItemData.Add(p.Name);
            // Only the street part of the address is shown, after the name.
            newItemData.Add(p.Address.StreetAddress);

            return newItemData.ToArray();
        }

        public string[] GetTaskData(DORVINIX.Tasks.Task t)
        {
            List<string> newItemData = new List<string>();

            newItemData.Add(t.Name);
            // The short-date form drops the time of day from the end time.
            newItemData.Add(t.EndTime.ToShortDateString());

            return newItemData.ToArray();
        }

        public string[] GetNoteData(DORVINIX.Notes.Note n)
        {
            List<string> newItemData = new List<string>();

            newItemData.Add(n.Name);
            newItemData.Add(n.DateCreated.ToShortDateString());

            return newItemData.ToArray();
        }
    }
}
