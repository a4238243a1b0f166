/*
 * Builds the editable information view of one contact and ties it back to that contact. The
 * constructor creates five named groups, fills each with fields seeded from the contact's current
 * values, and subscribes a ValueChanged handler to every field that writes the edited value onto
 * the same contact object. When fields are instead read from XML, LoadXmlField decides which field
 * type each stored name/value pair becomes.
 */
using System;

using DORVINIX.Core;

namespace DORVINIX.People
{
    public class ContactInformationManager : InformationManager
    {
        /// <summary>
        /// The groups must be added before any Groups[...] lookup below, since each field is
        /// reached first by its group name and then by its field name.
        /// </summary>
        public ContactInformationManager(Contact c)
        {
            // basic
            Add(new InformationGroup("Basic"));
            Add(new InformationGroup("Location"));
            Add(new InformationGroup("Contact"));
            Add(new InformationGroup("Personal"));
            Add(new InformationGroup("Events"));
            
            // Title is the only field built as an enum field over ContactTitle, so its handler can
            // cast the new value straight to ContactTitle; its string value is then set from the
            // contact's current title.
            Groups["Basic"].Add(new EnumInformationField(typeof(ContactTitle), "Basic", "Title", c.Title));
            Groups["Basic"]["Title"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                c.Title = (ContactTitle)newValue;
            };
            Groups["Basic"]["Title"].StringValue = c.Title.ToString();
            
            // Add(name, value) makes a plain field; each handler below casts the new value to
            // string, so these fields are expected to report string values.
            Groups["Basic"].Add("First Name", c.FirstName);
            Groups["Basic"]["First Name"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                c.FirstName = (string)newValue;
            };
            
            Groups["Basic"].Add("Middle Name", c.MiddleName);
            Groups["Basic"]["Middle Name"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                c.MiddleName = (string)newValue;
            };
            
            Groups["Basic"].Add("Last Name", c.LastName);
            Groups["Basic"]["Last Name"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                c.LastName = (string)newValue;
            };
            
            // The contact's group memberships are shown as a string list parsed from the group
            // manager's text form; on change the memberships are cleared first and every name in
            // the new list is joined, so the new list replaces the old set rather than adding to
            // it.
            Groups["Basic"].Add(new StringListInformationField("Basic", "Groups", Galvevex.StringList.Parse(c.GroupManager.ToString())));
            Groups["Basic"]["Groups"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                c.GroupManager.Clear();
                c.GroupManager.JoinAll((Galvevex.StringList)newValue);
            };
            
            Groups["Basic"].Add("Company", c.CompanyName);
            Groups["Basic"]["Company"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                c.CompanyName = (string)newValue;
            };
            
            // location
            Groups["Location"].Add("Street Address", c.Address.StreetAddress);
            Groups["Location"]["Street Address"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                c.Address.StreetAddress = (string)newValue;
            };
            
            Groups["Location"].Add("City", c.Address.City);
            Groups["Location"]["City"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                c.Address.City = (string)newValue;
            };
            
            Groups["Location"].Add("State", c.Address.State);
            Groups["Location"]["State"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                c.Address.State = (string)newValue;
            };
            
            Groups["Location"].Add("Zip Code", c.Address.ZipCode);
            Groups["Location"]["Zip Code"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                c.Address.ZipCode = (string)newValue;
            };
            
            // contact
            Groups["Contact"].Add("Home Phone", c.HomePhoneNumber);
            Groups["Contact"]["Home Phone"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                c.HomePhoneNumber = (string)newValue;
            };
            
            Groups["Contact"].Add("Mobile Phone", c.MobilePhoneNumber);
            Groups["Contact"]["Mobile Phone"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                c.MobilePhoneNumber = (string)newValue;
            };
            
            Groups["Contact"].Add("Fax", c.FaxNumber);
            Groups["Contact"]["Fax"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                c.FaxNumber = (string)newValue;
            };
            
            Groups["Contact"].Add("Email", c.EmailAddress);
            Groups["Contact"]["Email"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                c.EmailAddress = (string)newValue;
            };
            
            // personal
            Groups["Personal"].Add(new DateTimeInformationField("Personal", "Birthdate", c.Birthdate));
            // Birthdate and Deathdate only update the contact when the new value is a DateTime;
            // any other value is ignored and the contact keeps its previous date.
            Groups["Personal"]["Birthdate"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                if (newValue is DateTime)
                    c.Birthdate = (DateTime)newValue;
            };

            Groups["Personal"].Add(new DateTimeInformationField("Personal", "Deathdate", c.Deathdate));
            Groups["Personal"]["Deathdate"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                if (newValue is DateTime)
                    c.Deathdate = (DateTime)newValue;
            };
        }
        
        /// <summary>
        /// Mirrors the constructor for data read from XML: only Basic/Title becomes an enum field
        /// again, so its stored text must be a ContactTitle name or Enum.Parse throws; every other
        /// name/value pair becomes a plain field.
        /// </summary>
        protected override InformationField LoadXmlField(InformationGroup parent, string name, string value)
        {
            // handle Title type
            if (parent.Name == "Basic" && name == "Title")
            {
                return new EnumInformationField(typeof(ContactTitle), parent.Name, name, Enum.Parse(typeof(ContactTitle), value));
            }
            
            // else create a plain field
            return new InformationField(parent.Name, name, value);
        }
    }
}
