/*
 * Receives InformationGroup objects as they are added or removed.
 */
namespace DORVINIX.Core
{
    public interface IGroupListener
    {
        void Add(InformationGroup group);

        void Remove(InformationGroup group);
    }
}
