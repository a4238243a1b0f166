/*
 * Declares an empty abstract base class and a struct that wraps a single parcel-number string.
 */
namespace DORVINIX.RealEstate
{
    public abstract class PropertyDiscoveryMethod
    {

    }

    public struct ParcelNumber
    {
        public string Number;
        public ParcelNumber(string number)
        {
            Number = number;
        }
    }
}
