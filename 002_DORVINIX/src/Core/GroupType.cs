/*
 * The kinds of group, numbered zero to three; Property is the default.
 */
namespace DORVINIX.Core
{
    public enum GroupType
    {
        Property = 0,
        Contact = 1,
        Note = 2,
        Task = 3
    }
}
