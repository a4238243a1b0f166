/*
 * Six editing states for costs and cost groups: idle, editing an existing item, or editing a new
 * one. Even values are for a cost and odd values for a group.
 */
using DORVINIX.Finance;
using DORVINIX.Tasks;
using DORVINIX.Controls.Data;
using DORVINIX.Core;
using System.Windows.Forms;
using DORVINIX.Controls;

namespace DORVINIX.Finance.Controls
{
    public enum CostProfileState
    {
        IdleCost = 0,
        IdleGroup = 1,
        EditExistingCost = 2,
        EditExistingGroup = 3,
        EditNewCost = 4,
        EditNewGroup = 5
    }
}
