/*
 * Decides whether a task passes a filter by returning a bool.
 */
namespace DORVINIX.Tasks
{
    public interface ITaskFilter
    {
        bool PassesFilter(Task t);
    }
}
