namespace DORVINIX.UI
{
	/// <summary>
	/// Represents an object that can retieve its assoicated UI type object.
	/// </summary>
	public interface IUIObject
	{
		/// <summary>
		/// Returns the UI type object of this object.
		/// </summary>
		/// <param name="storage">The storage containing current data.</param>
		/// <returns>The UI type object of this object.</returns>
		UITypeBase GetUIType(Clipboard storage);
	}
}
