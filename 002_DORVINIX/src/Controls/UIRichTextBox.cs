using DORVINIX.UI;
using DORVINIX.UI.Types;

namespace DORVINIX.Controls
{
	/// <summary>
	/// A rich text box whose edit commands are carried out by a text box UI type.
	/// </summary>
	public class UIRichTextBox : System.Windows.Forms.RichTextBox, IUIObject
	{
		/// <summary>
		/// Each call returns a new text box UI type bound to the given clipboard.
		/// </summary>
		public UITypeBase GetUIType(Clipboard storage)
		{
			return new TextBoxUIType(storage);
		}
	}
}
