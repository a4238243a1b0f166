namespace DORVINIX.Core
{
    /// <summary>
    /// Represents an item that has a description attached to it.
    /// </summary>
    public interface IDescriptionItem
    {
        /// <summary>
        /// Read-only description of an item.
        /// </summary>
        string Description { get; }
    }
}
