using DORVINIX.People;

namespace DORVINIX.Controls.Data
{
    /// <summary>
    /// Shows a contact's birthdate in a column titled "Birthdate", as a short date of the
    /// current culture.
    /// </summary>
    public class ContactBirthdateDataColumn : DataColumn<Contact>
    {
        public ContactBirthdateDataColumn()
            : base("Birthdate")
        {
        }

        public override string GetData(Contact item)
        {
            return item.Birthdate.ToShortDateString();
        }
    }
}
