namespace DORVINIX.Core
{
    /// <summary>
    /// Represents an item that has a name.
    /// </summary>
    public interface INamedItem
    {
        /// <summary>
        /// Items that have a read-only name.
        /// </summary>
        string Name { get; }
    }
}
