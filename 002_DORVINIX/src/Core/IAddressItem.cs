/*
 * Exposes an object's Address through a get-only property.
 */
namespace DORVINIX.Core
{
    public interface IAddressItem
    {
        Address Address { get; }
    }
}
