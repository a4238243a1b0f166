using DORVINIX.People;

namespace DORVINIX.Controls.Data
{
    /// <summary>
    /// Shows a contact's last name in a column titled "Last Name".
    /// </summary>
    public class ContactLastNameDataColumn : DataColumn<Contact>
    {
        public ContactLastNameDataColumn()
            : base("Last Name")
        {
        }

        public override string GetData(Contact item)
        {
            return item.LastName;
        }
    }
}
