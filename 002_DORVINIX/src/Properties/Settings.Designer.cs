using System.Configuration;
using System.Windows.Forms;

using Galvevex;

namespace DORVINIX.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = new Settings();

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
    }
}
