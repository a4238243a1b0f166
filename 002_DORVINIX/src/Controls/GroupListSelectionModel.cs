/*
 * Three ways a group list can select items, numbered zero to two.
 */
namespace DORVINIX.Controls
{
    public enum GroupListSelectionModel
    {
        Single = 0,
        MultipleLocal = 1,
        MultipleGlobal = 2
    }
}
