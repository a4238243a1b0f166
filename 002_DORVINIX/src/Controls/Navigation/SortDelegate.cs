/*
 * Callback signature with no arguments and no return value.
 */
using DORVINIX.Controls.Data;

namespace DORVINIX.Controls.Navigation
{
    public delegate void SortDelegate();
}
