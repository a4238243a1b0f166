/*
 * Lists the columns a contact grid can offer, appending each to fAvailableColumns, which comes
 * from the ColumnConfiguration<Contact> base class. Columns are added in a fixed order: name,
 * address, email, phones, then birth and death dates.
 */
using System.Windows.Forms;
using DORVINIX.People;

namespace DORVINIX.Controls.Data
{
    public class ContactColumnConfiguration : ColumnConfiguration<Contact>
    {
        public ContactColumnConfiguration()
        {
            fAvailableColumns.Add(new ContactFirstNameDataColumn());
            fAvailableColumns.Add(new ContactLastNameDataColumn());

            // The four address columns are generic and take Contact as their type argument, unlike
            // the contact-specific columns around them.
            fAvailableColumns.Add(new AddressStreetAddressDataColumn<Contact>());
            fAvailableColumns.Add(new AddressCityDataColumn<Contact>());
            fAvailableColumns.Add(new AddressStateDataColumn<Contact>());
            fAvailableColumns.Add(new AddressZipCodeDataColumn<Contact>());

            fAvailableColumns.Add(new ContactEmailDataColumn());

            fAvailableColumns.Add(new ContactHomePhoneDataColumn());
            fAvailableColumns.Add(new ContactMobilePhoneDataColumn());
            fAvailableColumns.Add(new ContactFaxDataColumn());

            fAvailableColumns.Add(new ContactBirthdateDataColumn());
            fAvailableColumns.Add(new ContactDeathdateDataColumn());
        }
    }
}
