using System.Windows.Forms;

using DORVINIX.Core;

namespace DORVINIX.Controls
{
    public partial class WelcomeScreen : TitleToolContentPanel
    {
        Panel fMainPanel;
        NewProfilePanel fNewProfilePanel;
    }
}
