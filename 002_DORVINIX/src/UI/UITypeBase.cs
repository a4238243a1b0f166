namespace DORVINIX.UI
{
	/// <summary>
	/// Base of every UI type. A UI type carries out the file and edit menu commands on one active
	/// object, and its option objects say which of those commands are enabled for it.
	/// </summary>
	public abstract class UITypeBase
	{
		/// <summary>
		/// The program's clipboard, shared by every UI type.
		/// </summary>
		protected Clipboard fClipboard;
		/// <summary>
		/// Created here, so subclass constructors can set their flags at once.
		/// </summary>
		protected FileMenuOptions fFileMenuOptions;
		protected EditMenuOptions fEditMenuOptions;

		/// <summary>
		/// Initializes the UI type with the clipboard and new option objects.
		/// </summary>
		/// <param name="storage">The clipboard the cut, copy and paste commands use.</param>
		protected UITypeBase(Clipboard storage)
		{
			fClipboard = storage;
			fFileMenuOptions = new FileMenuOptions();
			fEditMenuOptions = new EditMenuOptions();
		}

		/// <summary>
		/// Gets the file menu options of this UI type.
		/// </summary>
		public FileMenuOptions FileMenuOptions
		{
			get { return fFileMenuOptions; }
		}

		/// <summary>
		/// Gets the edit menu options of this UI type.
		/// </summary>
		public EditMenuOptions EditMenuOptions
		{
			get { return fEditMenuOptions; }
		}

		/// <summary>
		/// Sets the object the commands act on.
		/// </summary>
		public IUIObject ActiveObject
		{
			set { SetActiveObject(value); }
		}

		/// <summary>
		/// Stores the object the commands act on.
		/// </summary>
		protected abstract void SetActiveObject(object value);

		public abstract void Undo();
		public abstract void Redo();
		public abstract void Cut();
		public abstract void Copy();
		public abstract void Paste();
		public abstract void Delete();
		public abstract void SelectAll();
		public abstract void Find();
		public abstract void Print();
	}
}
