/*
 * Holds no data or behaviour beyond an empty constructor.
 */
namespace DORVINIX.Tasks
{
    public class TaskSequence
    {
        public TaskSequence ()
        {
        }
    }
}
