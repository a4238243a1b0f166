/*
 * Lets the base renderer paint the tool strip background first, then draws the current visual
 * style's dark bar image over the affected bounds.
 */
using System.Windows.Forms;
using System.Drawing;

namespace DORVINIX.Controls
{
	public class TitleToolStripRenderer : ToolStripRenderer
	{
		protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
		{
			base.OnRenderToolStripBackground(e);
			
			e.Graphics.DrawImage(VisualStyles.CurrentStyle.DarkBarImage, e.AffectedBounds);
		}
	}
}
