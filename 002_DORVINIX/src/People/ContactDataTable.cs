/*
 * Declares a DataTable type constructed from a contact. The constructor adds no columns or rows.
 */
using System.Data;
using System.Windows.Forms;

using DORVINIX.Finance;

namespace DORVINIX.People
{
    public class ContactDataTable : DataTable
    {
        public ContactDataTable(Contact c)
        {
        }
    }
}
