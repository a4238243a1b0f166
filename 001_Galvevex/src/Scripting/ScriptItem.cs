/*
 * Name and value from one script statement, stored raw; reading applies the owning manager's
 * formatters, always to Data and to Identifier only when FormatItemIdentifiers is on, so
 * formatters added later also affect items already parsed.
 */
namespace Galvevex.Scripting
{
    public class ScriptItem
    {
        private ScriptManager fManager;
        private string fIdentifier;
        private string fData;

        public ScriptItem(ScriptManager manager, string identifier, string data)
        {
            fManager = manager;
            fIdentifier = identifier;
            fData = data;
        }

        public string Identifier
        {
            get { return fManager.FormatItemIdentifiers ? fManager.FormatString(fIdentifier) : fIdentifier; }
        }

        public string Data
        {
            get { return fManager.FormatString(fData); }
        }
    }
}
