/*
 * Classifies a money amount as an expense (0) or income (1); the default value is Expense.
 */
using DORVINIX.Controls;
using DORVINIX.Core;
using DORVINIX.People;
using DORVINIX.Tasks;
using DORVINIX.RealEstate;
using DORVINIX.Xml;
using DORVINIX.Notes;
using System.Windows.Forms;

namespace DORVINIX.Finance
{
    public enum MoneyAmountType
    {
        Expense = 0,
        Income = 1
    }
}
