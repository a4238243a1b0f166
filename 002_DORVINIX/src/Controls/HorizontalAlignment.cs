/*
 * Horizontal alignment choices, numbered zero to two from left to right.
 */
namespace DORVINIX.Controls
{
    public enum HorizontalAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2
    }
}
