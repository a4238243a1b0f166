namespace DORVINIX.UI
{
	/// <summary>
	/// A UI type whose active object is of type T.
	/// </summary>
	public abstract class UIType<T> : UITypeBase
	{
		/// <summary>
		/// The object the commands act on.
		/// </summary>
		protected T fActiveObject;

		protected UIType(Clipboard storage)
			: base(storage)
		{
		}

		/// <summary>
		/// Called once the active object is stored; subclasses update the options that depend on
		/// it. Does nothing here.
		/// </summary>
		protected virtual void AfterObjectSet()
		{
		}

		/// <summary>
		/// The object must be a T, or the cast throws.
		/// </summary>
		protected override void SetActiveObject(object value)
		{
			fActiveObject = (T)value;
			AfterObjectSet();
		}
	}
}
