namespace DORVINIX.UI
{
	using System;

	/// <summary>
	/// Holds the enable states of the file menu commands.
	/// </summary>
	public class FileMenuOptions
	{
		/// <summary>
		/// Event which indicates a change in a file menu enable.
		/// </summary>
		public event EventHandler PrintEnableChanged;

		private bool fPrintEnabled;

		/// <summary>
		/// Initializes a new instance of the FileMenuOptions class.
		/// </summary>
		public FileMenuOptions()
		{
			fPrintEnabled = false;
		}

		/// <summary>
		/// Gets or sets the enable state for print.
		/// </summary>
		public bool PrintEnabled
		{
			get
			{
				return fPrintEnabled;
			}
			set
			{
				fPrintEnabled = value;
				if ( PrintEnableChanged != null )
				{
				    PrintEnableChanged( null, EventArgs.Empty );
				}
			}
		}

		/// <summary>
		/// Set the file menu options to alike the given argument.
		/// </summary>
		/// <param name="options">The options to set the local options to.</param>
		public void SetOptions(FileMenuOptions options )
		{
			// Goes through the property setter, so the change event fires.
			this.PrintEnabled = options.PrintEnabled;
		}
	}
}
