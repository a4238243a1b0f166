/*
 * Builds the editable information groups for one comp. Each field starts with the comp's current
 * value and gets a ValueChanged handler that writes edits straight back into the comp. Groups and
 * fields are looked up by name, so a group must be added before any field is added to it.
 */
using System;
using DORVINIX.Core;

namespace DORVINIX.RealEstate
{
    public class CompInformationManager : InformationManager
    {
        public CompInformationManager(Comp c)
            : base()
        {
            Add(new InformationGroup("Basic"));
            Add(new InformationGroup("Location"));
            Add(new InformationGroup("Structure"));

            // Handlers cast the new value to the field's type: a DateTime here and an int for Sell
            // Price.
            Groups["Basic"].Add(new DateTimeInformationField("Basic", "Sell Date", c.SellDate));
            Groups["Basic"]["Sell Date"].ValueChanged += delegate(Object newValue, EventArgs e) { c.SellDate = (DateTime)newValue; };
            Groups["Basic"].Add(new IntInformationField("Basic", "Sell Price", c.SellPrice));
            Groups["Basic"]["Sell Price"].ValueChanged += delegate(Object newValue, EventArgs e) { c.SellPrice = (int)newValue; };
            Groups["Basic"].Add(new StringListInformationField("Basic", "Groups", new Galvevex.StringList()));
            // Replaces the comp's group memberships completely: the old ones are cleared and every
            // name in the new list is joined.
            Groups["Basic"]["Groups"].ValueChanged += delegate(Object newValue, EventArgs e)
            {
                c.GroupManager.Clear();
                c.GroupManager.JoinAll(((Galvevex.StringList)newValue));
            };

            // Location fields are added from a name and a string value, and each one writes back
            // to the comp's Address or SchoolDistrict.
            Groups["Location"].Add("Street Address", c.Address.StreetAddress);
            Groups["Location"]["Street Address"].ValueChanged += delegate(Object newValue, EventArgs e) { c.Address.StreetAddress = (string)newValue; };
            Groups["Location"].Add("City", c.Address.City);
            Groups["Location"]["City"].ValueChanged += delegate(Object newValue, EventArgs e) { c.Address.City = (string)newValue; };
            Groups["Location"].Add("State", c.Address.State);
            Groups["Location"]["State"].ValueChanged += delegate(Object newValue, EventArgs e) { c.Address.State = (string)newValue; };
            Groups["Location"].Add("Zip Code", c.Address.ZipCode);
            Groups["Location"]["Zip Code"].ValueChanged += delegate(Object newValue, EventArgs e) { c.Address.ZipCode = (string)newValue; };
            Groups["Location"].Add("School District", c.SchoolDistrict);
            Groups["Location"]["School District"].ValueChanged += delegate(Object newValue, EventArgs e) { c.SchoolDistrict = (string)newValue; };

            Groups["Structure"].Add("Bedrooms", String.Empty);
            Groups["Structure"].Add("Bathrooms", String.Empty);
            Groups["Structure"].Add("Basement?", String.Empty);
        }
    }
}
