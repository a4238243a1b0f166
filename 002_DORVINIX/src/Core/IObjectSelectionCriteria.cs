/*
 * Tests whether one item of type T meets a selection condition.
 */
namespace DORVINIX.Core
{
    public interface IObjectSelectionCriteria<T>
    {
        bool SatisfiedBy(T item);
    }
}
