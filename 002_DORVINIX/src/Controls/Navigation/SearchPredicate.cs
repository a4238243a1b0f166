/*
 * Signature for a test that takes an item and a search string and returns a bool.
 */
using System.Windows.Forms;

namespace DORVINIX.Controls.Navigation
{
    public delegate bool SearchPredicate<T>(T item, string data);
}
