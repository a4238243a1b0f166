/*
 * Task priority where a lower number means more urgent: High is 0 and is also the default, and Low
 * is 2.
 */
namespace DORVINIX.Tasks
{
    public enum Priority
    {
        High = 0,
        Normal = 1,
        Low = 2
    }
}
