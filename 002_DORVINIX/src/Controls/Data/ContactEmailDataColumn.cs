/*
 * A column headed Email that shows each contact's email address as its cell text.
 */
using DORVINIX.People;

namespace DORVINIX.Controls.Data
{
    public class ContactEmailDataColumn : DataColumn<Contact>
    {
        public ContactEmailDataColumn ()
            : base ("Email")
        {
        }

        public override string GetData (Contact item)
        {
            return (item.EmailAddress);
        }
    }
}
