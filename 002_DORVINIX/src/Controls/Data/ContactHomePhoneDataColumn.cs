using DORVINIX.People;

namespace DORVINIX.Controls.Data
{
    /// <summary>
    /// Shows a contact's home phone number in a column titled "Home Phone".
    /// </summary>
    public class ContactHomePhoneDataColumn : DataColumn<Contact>
    {
        public ContactHomePhoneDataColumn()
            : base("Home Phone")
        {
        }

        public override string GetData(Contact item)
        {
            return item.HomePhoneNumber;
        }
    }
}
