using DORVINIX.Core;

namespace DORVINIX.Tasks
{
    /// <summary>
    /// Selects Tasks of a certain level of priority
    /// </summary>
    public class PriorityTaskSelectionCriteria : IObjectSelectionCriteria<Task>
    {
        private Priority fPriority;

        /// <summary>
        /// Initializes a new instance of the PriorityTaskSelectionCriteria class to select tasks with the specified priority
        /// </summary>
        /// <param name="p">priority to select by</param>
        public PriorityTaskSelectionCriteria(Priority p)
        {
            fPriority = p;
        }

        /// <summary>
        /// Determines if t is of the same priority as the specified priority
        /// </summary>
        /// <param name="item">Task to check priority of</param>
        /// <returns>True if t has the matching priority, otherwise false</returns>
        public bool SatisfiedBy(Task item)
        {
            // This uses plain enum equality, with no ordering between priorities.
            return (item.Priority == fPriority);
        }
    }
}
