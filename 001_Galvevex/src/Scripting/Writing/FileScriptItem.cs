/*
 * Name/value pair for writing a script: FileString renders tabs, identifier, " = ", data and ";",
 * passing data, and the identifier only when enabled, through the manager's formatters; e.g. one
 * tab, "w" and "1" with no formatters give a tab then "w = 1;".
 */
namespace Galvevex.Scripting.Writing{
    public class FileScriptItem{
        private string fIdentifier;
        private string fData;
        
        public FileScriptItem(string identifier, string data){
            fIdentifier = identifier;
            fData = data;
        }

        internal string Identifer{
            get {return fIdentifier;}
        }

        internal string Data{
            get{return fData;}
        }

        public string FileString(string tabs, FileScriptManager manager){
            string identifier = fIdentifier;
            if (manager.FormatItemIdentifiers)
                identifier = manager.FormatString(identifier);

            return tabs + identifier +" = "+manager.FormatString(fData)+";";
        }
    }
}
