/*
 * Exposes an object's GroupManager through a get-only property.
 */
namespace DORVINIX.Core
{
    public interface IGroupItem
    {
        GroupManager GroupManager { get; }
    }
}
