using DORVINIX.People;

namespace DORVINIX.Controls.Data
{
    /// <summary>
    /// Shows a contact's date of death in a column titled "Deathdate", as a short date of the
    /// current culture.
    /// </summary>
    public class ContactDeathdateDataColumn : DataColumn<Contact>
    {
        public ContactDeathdateDataColumn()
            : base("Deathdate")
        {
        }

        public override string GetData(Contact item)
        {
            return item.Deathdate.ToShortDateString();
        }
    }
}
