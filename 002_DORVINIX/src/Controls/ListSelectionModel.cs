/*
 * Three list selection modes; Single is zero and is the default value.
 */
namespace DORVINIX.Controls
{
    public enum ListSelectionModel
    {
        Single = 0,
        Multiple = 1,
        MultipleOnControl = 2
    }
}
