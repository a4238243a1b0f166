/*
 * Builds the editable fields of one property and wires them to it: each field starts from the
 * property's current value, and its ValueChanged handler copies an edited value back. The four
 * groups are added first because every later Groups[...] lookup needs its group to exist. The
 * handlers capture p, so this manager stays tied to the property passed in.
 */
using System;

using Galvevex;

using DORVINIX.Core;

namespace DORVINIX.RealEstate
{
    /// <summary>
    /// The information of a property. Fields that match a member of the property write their
    /// changes back into it; the listing fields and the house code and basement have no such
    /// member and are only kept here. The profile file keeps all of these values, the property's
    /// name included, only through the fields.
    /// </summary>
    public class PropertyInformationManager : InformationManager
    {
        public PropertyInformationManager(Property p)
        {
            Add(new InformationGroup("Basic"));
            Add(new InformationGroup("Location"));
            Add(new InformationGroup("Listing"));
            Add(new InformationGroup("Structure"));

            // basic
            Groups["Basic"].Add("Name", p.Name);
            Groups["Basic"]["Name"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                p.Name = (string)newValue;
            };

            // Groups round-trips through text: the group manager's string form is parsed into a
            // StringList for the field.
            Groups["Basic"].Add(new StringListInformationField("Basic", "Groups", StringList.Parse(p.GroupManager.ToString())));
            Groups["Basic"]["Groups"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                // Clearing first makes the edited list replace the membership outright, so a group
                // removed from the list is left rather than kept alongside the new ones.
                p.GroupManager.Clear();
                p.GroupManager.JoinAll((StringList)newValue);
            };

            // location
            Groups["Location"].Add("Street Address", p.Address.StreetAddress);
            Groups["Location"]["Street Address"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                // The address fields write into the object that p.Address returns, changing it in
                // place.
                p.Address.StreetAddress = (string)newValue;
            };

            Groups["Location"].Add("City", p.Address.City);
            Groups["Location"]["City"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                p.Address.City = (string)newValue;
            };

            Groups["Location"].Add("State", p.Address.State);
            Groups["Location"]["State"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                p.Address.State = (string)newValue;
            };

            Groups["Location"].Add("Zip Code", p.Address.ZipCode);
            Groups["Location"]["Zip Code"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                p.Address.ZipCode = (string)newValue;
            };

            Groups["Location"].Add("School District", p.SchoolDistrict);
            Groups["Location"]["School District"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                p.SchoolDistrict = (string)newValue;
            };

            // listing
            Groups["Listing"].Add("MLS Number", string.Empty);
            // These listing fields start empty and have no handler, so edits to them change only
            // the field's own value.
            Groups["Listing"].Add("MLS Price", string.Empty);
            Groups["Listing"].Add("Owner", string.Empty);

            // structure
            Groups["Structure"].Add("House Code", string.Empty);

            Groups["Structure"].Add("Square Footage", p.SquareFootage);
            Groups["Structure"]["Square Footage"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                // Each cast expects the field to hand back a string; any other type throws
                // InvalidCastException before the property changes.
                p.SquareFootage = (string)newValue;
            };

            Groups["Structure"].Add("Bedrooms", p.Bedrooms);
            Groups["Structure"]["Bedrooms"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                p.Bedrooms = (string)newValue;
            };

            Groups["Structure"].Add("Bathrooms", p.Bathrooms);
            Groups["Structure"]["Bathrooms"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                p.Bathrooms = (string)newValue;
            };

            Groups["Structure"].Add("Basement", string.Empty);
        }
    }
}
