using DORVINIX.People;

namespace DORVINIX.Controls.Data
{
    /// <summary>
    /// Shows a contact's fax number in a column titled "Fax".
    /// </summary>
    public class ContactFaxDataColumn : DataColumn<Contact>
    {
        public ContactFaxDataColumn()
            : base("Fax")
        {
        }

        public override string GetData(Contact item)
        {
            return item.FaxNumber;
        }
    }
}
