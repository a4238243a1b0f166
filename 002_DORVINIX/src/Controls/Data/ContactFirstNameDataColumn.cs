using DORVINIX.People;

namespace DORVINIX.Controls.Data
{
    /// <summary>
    /// Shows a contact's first name in a column titled "First Name".
    /// </summary>
    public class ContactFirstNameDataColumn : DataColumn<Contact>
    {
        public ContactFirstNameDataColumn()
            : base("First Name")
        {
        }

        public override string GetData(Contact item)
        {
            return item.FirstName;
        }
    }
}
