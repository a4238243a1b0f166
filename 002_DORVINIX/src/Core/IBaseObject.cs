using System;

namespace DORVINIX.Core
{
    /// <summary>
    /// Represents an object that is the base of a group of objects that all have common
    /// data that the base object also has.
    /// </summary>
    public interface IBaseObject
    {
        /// <summary>
        /// Shared name, description and creation date for base objects.
        /// </summary>
        DateTime DateCreated { get; set; }

        string Name { get; set; }

        string Description { get; set; }
    }
}
