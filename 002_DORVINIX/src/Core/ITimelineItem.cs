using System;
using System.Windows.Forms;

namespace DORVINIX.Core
{
    /// <summary>
    /// Used to display an object that either occurs at a date or is for a date on a 
    /// TimelinePanel.
    /// </summary>
    public interface ITimelineItem
    {
        /// <summary>
        /// The name of the object to be displayed on the DateTimelinePanel.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The date of the object for which the object was either created on or is for.
        /// </summary>
        DateTime Date { get; }

        /// <summary>
        /// Panel shown for the item on the timeline.
        /// </summary>
        Panel DisplayPanel { get; }
    }
}
