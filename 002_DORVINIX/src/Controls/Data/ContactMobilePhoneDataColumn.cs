using DORVINIX.People;

namespace DORVINIX.Controls.Data
{
    /// <summary>
    /// Shows a contact's mobile phone number in a column titled "Mobile Phone".
    /// </summary>
    public class ContactMobilePhoneDataColumn : DataColumn<Contact>
    {
        public ContactMobilePhoneDataColumn()
            : base("Mobile Phone")
        {
        }

        public override string GetData(Contact item)
        {
            return item.MobilePhoneNumber;
        }
    }
}
