using System;

namespace DORVINIX.Core
{
    /// <summary>
    /// Represents an item that has a date that was created.
    /// </summary>
    public interface IDateCreatedItem
    {
        /// <summary>
        /// Read-only creation date of an item.
        /// </summary>
        DateTime DateCreated { get; }
    }
}
