/*
 * Produces a string form of an object for saving.
 */
namespace DORVINIX
{
    public interface ISavable
    {
        string SaveString();
    }
}
