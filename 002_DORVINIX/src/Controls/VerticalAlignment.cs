/*
 * Vertical alignment choices, numbered zero to two from top to bottom.
 */
namespace DORVINIX.Controls
{
    public enum VerticalAlignment
    {
        Top = 0,
        Center = 1,
        Bottom = 2
    }
}
