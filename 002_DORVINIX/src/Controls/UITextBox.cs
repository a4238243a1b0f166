/*
 * A text box that reports a new TextBoxUIType built on the given clipboard as its UI type.
 */
using DORVINIX.UI;
using DORVINIX.UI.Types;

namespace DORVINIX.Controls
{
	public class UITextBox : System.Windows.Forms.TextBox, IUIObject
	{
		public UITypeBase GetUIType(Clipboard storage)
		{
			return new TextBoxUIType(storage);
		}
	}
}
