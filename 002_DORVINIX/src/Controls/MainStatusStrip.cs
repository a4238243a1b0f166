/*
 * A status strip whose only item is a label with a transparent background, exposed through
 * ProfileLabel so other code can set its text.
 */
using System.Windows.Forms;
using System.Drawing;

namespace DORVINIX.Controls
{
    public class MainStatusStrip : StatusStrip
    {
        public MainStatusStrip()
        {
            fProfileLabel = new ToolStripStatusLabel();
            this.fProfileLabel.BackColor = Color.Transparent;

            this.Items.Add(this.fProfileLabel);
        }

        public ToolStripStatusLabel ProfileLabel
        {
            get { return fProfileLabel; }
        }

        ToolStripStatusLabel fProfileLabel;
    }
}
