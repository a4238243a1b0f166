/*
 * A UI type with nothing to act on. Its constructor switches off printing and all eight edit
 * commands in the base menu options, SetActiveObject ignores its value, and each of the nine
 * command methods throws an Exception if called.
 */
using System;


namespace DORVINIX.UI.Types
{
	public class NullUIType : UITypeBase
	{
		public NullUIType(Clipboard storage)
			: base(storage)
		{
			fFileMenuOptions.PrintEnabled = false;

			this.EditMenuOptions.CopyEnabled = false;
			fEditMenuOptions.CutEnabled = false;
			fEditMenuOptions.DeleteEnabled = false;
			fEditMenuOptions.FindEnabled = false;
			fEditMenuOptions.PasteEnabled = false;
			fEditMenuOptions.RedoEnabled = false;
			fEditMenuOptions.SelectAllEnabled = false;
			fEditMenuOptions.UndoEnabled = false;
		}
		/// <summary>
		/// The value is discarded, so this type never holds an active object.
		/// </summary>
		protected override void SetActiveObject(object value)
		{
		}
		public override void Undo()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		public override void Redo()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		public override void Cut()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		public override void Copy()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		public override void Paste()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		public override void Delete()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		public override void SelectAll()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		public override void Find()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		public override void Print()
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}
}
