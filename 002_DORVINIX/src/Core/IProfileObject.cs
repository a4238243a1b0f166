/*
 * Gets or sets an object's integer profile index.
 */
namespace DORVINIX.Core
{
    public interface IProfileObject
    {
        int ProfileIndex { get; set; }
    }
}
