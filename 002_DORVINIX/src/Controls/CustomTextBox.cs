/*
 * Rich text box with its native border removed and a flat rectangle, drawn with a shared pen,
 * painted in its place.
 */
using System.Windows.Forms;
using System.Drawing;

namespace DORVINIX.Controls
{
	public class CustomTextBox : RichTextBox
	{

		public CustomTextBox()
		{
			BorderStyle = BorderStyle.None;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			e.Graphics.DrawRectangle(VisualStyles.BorderPen, 1, 1, Width - 2, Height - 2);
		}
	}
}
