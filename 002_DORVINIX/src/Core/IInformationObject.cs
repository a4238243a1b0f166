namespace DORVINIX.Core
{
    /// <summary>
    /// Objects whose information is held in an InformationManager.
    /// </summary>
    public interface IInformationObject
    {
        /// <summary>
        /// Gets the InformationManager used to administer the InformationGroups used by this object.
        /// </summary>
        InformationManager InformationManager { get; }
    }
}
