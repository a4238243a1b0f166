namespace DORVINIX.UI
{
	using System;

	/// <summary>
	/// Holds the enable states of the edit menu commands.
	/// </summary>
	public class EditMenuOptions
	{
		/// <summary>
		/// Event which indicates a change in an edit menu enable.
		/// </summary>
		public event EventHandler CutEnableChanged;
		/// <summary>
		/// Event which indicates a change in an edit menu enable.
		/// </summary>
		public event EventHandler CopyEnableChanged;
		/// <summary>
		/// Event which indicates a change in an edit menu enable.
		/// </summary>
		public event EventHandler PasteEnableChanged;
		/// <summary>
		/// Event which indicates a change in an edit menu enable.
		/// </summary>
		public event EventHandler DeleteEnableChanged;
        /// <summary>
        /// Event which indicates a change in an edit menu enable.
        /// </summary>
        public event EventHandler SelectAllEnableChanged;
		/// <summary>
		/// Event which indicates a change in an edit menu enable.
		/// </summary>
		public event EventHandler UndoEnableChanged;
		/// <summary>
		/// Event which indicates a change in an edit menu enable.
		/// </summary>
		public event EventHandler RedoEnableChanged;
		/// <summary>
		/// Event which indicates a change in an edit menu enable.
		/// </summary>
		public event EventHandler FindEnableChanged;

		/// <summary>
		/// Each field backs one property and is only changed through its setter, apart from the
		/// defaults set in the constructor.
		/// </summary>
		private bool fUndoEnabled;
		private bool fRedoEnabled;
		private bool fCutEnabled;
		private bool fCopyEnabled;
		private bool fPasteEnabled;
		private bool fDeleteEnabled;
        private bool fSelectAllEnabled;
		private bool fFindEnabled;

		/// <summary>
		/// Initializes a new instance of the EditMenuOptions class.
		/// </summary>
		public EditMenuOptions()
		{
			// Only cut and copy start enabled; every other command starts disabled until a caller
			// sets it.
			fUndoEnabled = false;
			fRedoEnabled = false;
			fCutEnabled = true;
			fCopyEnabled = true;
			fPasteEnabled = false;
			fDeleteEnabled = false;
			fSelectAllEnabled = false;
			fFindEnabled = false;
		}

		/// <summary>
		/// Gets or sets the enable state for undo.
		/// </summary>
		public bool UndoEnabled
		{
			get
			{
				return fUndoEnabled;
			}
			set
			{
				fUndoEnabled = value;
				// The null check skips the raise when no handler is attached; the field is stored
				// before it, so a handler reading UndoEnabled sees the new value.
				if ( UndoEnableChanged != null )
				{
				    // The sender is null and the args empty, so a handler must read UndoEnabled
				    // back to learn the new state.
				    UndoEnableChanged( null, EventArgs.Empty );
				}
			}
		}

		/// <summary>
		/// Gets or sets the enable state for redo.
		/// </summary>
		public bool RedoEnabled
		{
			get
			{
				return fRedoEnabled;
			}
			set
			{
				fRedoEnabled = value;
				if ( RedoEnableChanged != null )
				{
				    RedoEnableChanged( null, EventArgs.Empty );
				}
			}
		}

		/// <summary>
		/// Gets or sets the enable state for cut.
		/// </summary>
		public bool CutEnabled
		{
			get
			{
				return fCutEnabled;
			}
			set
			{
				fCutEnabled = value;
				if ( CutEnableChanged != null )
				{
				    CutEnableChanged( null, EventArgs.Empty );
				}
			}
		}

		/// <summary>
		/// Gets or sets the enable state for copy.
		/// </summary>
		public bool CopyEnabled
		{
			get
			{
				return fCopyEnabled;
			}
			set
			{
				fCopyEnabled = value;
				if ( CopyEnableChanged != null )
				{
				    CopyEnableChanged( null, EventArgs.Empty );
				}
			}
		}

		/// <summary>
		/// Gets or sets the enable state for paste.
		/// </summary>
		public bool PasteEnabled
		{
			get
			{
				return fPasteEnabled;
			}
			set
			{
				fPasteEnabled = value;
				if ( PasteEnableChanged != null )
				{
				    PasteEnableChanged( null, EventArgs.Empty );
				}
			}
		}

		/// <summary>
		/// Gets or sets the enable state for delete.
		/// </summary>
		public bool DeleteEnabled
		{
			get
			{
				return fDeleteEnabled;
			}
			set
			{
				fDeleteEnabled = value;
				if ( DeleteEnableChanged != null )
				{
				    DeleteEnableChanged( null, EventArgs.Empty );
				}
			}
		}

        /// <summary>
		/// Gets or sets the enable state for select all.
		/// </summary>
		public bool SelectAllEnabled
		{
			get
			{
				return fSelectAllEnabled;
			}
			set
			{
				fSelectAllEnabled = value;
				if ( SelectAllEnableChanged != null )
				{
                    SelectAllEnableChanged( null, EventArgs.Empty );
				}
			}
		}

        /// <summary>
		/// Gets or sets the enable state for find.
		/// </summary>
		public bool FindEnabled
		{
			get
			{
				return fFindEnabled;
			}
			set
			{
				fFindEnabled = value;
				if ( FindEnableChanged != null )
				{
				    FindEnableChanged( null, EventArgs.Empty );
				}
			}
		}


		/// <summary>
		/// Set the edit menu options to alike the given argument.
		/// </summary>
		/// <param name="options">The options to set the local options to.</param>
		public void SetOptions(EditMenuOptions options )
		{
			// Each assignment goes through the property setter, so all eight change events fire,
			// one per command in this order, even for states that already match.
			this.UndoEnabled = options.UndoEnabled;
			this.RedoEnabled = options.RedoEnabled;
			this.CutEnabled = options.CutEnabled;
			this.CopyEnabled = options.CopyEnabled;
			this.PasteEnabled = options.PasteEnabled;
			this.DeleteEnabled = options.DeleteEnabled;
			this.SelectAllEnabled = options.SelectAllEnabled;
			this.FindEnabled = options.FindEnabled;
		}
	}
}
