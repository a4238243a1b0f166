/*
 * A Panel subclass whose constructor adds nothing of its own.
 */
using System.Windows.Forms;

namespace DORVINIX.Controls
{
    public class WeekPanel : Panel
    {
        public WeekPanel()
        {

        }
    }
}
