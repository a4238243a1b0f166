using System;

namespace DORVINIX.Core
{
    /// <summary>
    /// Represents an information field which contains a <see cref="Tasks.Priority"/> value.
    /// </summary>
    public class TaskPriorityInformationField : InformationField
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TaskPriorityInformationField"/> class.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public TaskPriorityInformationField(string group, string name, DORVINIX.Tasks.Priority value)
            : base(group, name, value)
        {
        }

        /// <summary>
        /// Gets the value as a string.
        /// </summary>
        protected override string GetStringValue()
        {
            // Enum.ToString gives the member name, which Enum.Parse in SetStringValue reads back,
            // so the two must stay paired.
            return fValue.ToString();
        }

        /// <summary>
        /// Sets the value from a string.
        /// </summary>
        /// <param name="value">The value.</param>
        protected override void SetStringValue(string value)
        {
            // Enum.Parse throws on null and on text that names no Priority member; the match is
            // case-sensitive.
            fValue = Enum.Parse(typeof(DORVINIX.Tasks.Priority), value);
        }
    }
}
