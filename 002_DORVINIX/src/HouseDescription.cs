/*
 * Counts describing a house; all fields are unsigned, so none can be negative, and a default
 * instance has every field zero.
 */
namespace DORVINIX
{
    public struct HouseDescription
    {
        public uint Bedrooms;
        public uint Bathrooms;
        public uint HalfBathrooms;
        public uint Windows;
        public uint Stories;
        public uint SquareFootage;
    }
}
