using System;
using System.IO;

using DORVINIX.Core;

namespace DORVINIX.Documents
{
    /// <summary>
    /// A document file (a Word document, an Excel spreadsheet and so on) kept with a profile under
    /// a name of its own.
    /// </summary>
    public class Document : IGroupItem, INamedItem, IDateCreatedItem, IDescriptionItem, IInformationObject, IProfileObject
    {
        private InformationManager fInformationManager;
        private GroupManager fGroupManager;
        private DateTime fDateCreated;
        private string fName;
        private string fFile;
        private string fDescription;
        private int fProfileIndex;

        public Document(string name, string file)
        {
            fName = name;
            fFile = file;
            fDescription = string.Empty;
            fDateCreated = DateTime.Today;
            fGroupManager = new GroupManager();
            // The information manager reads the values above, so it is created last.
            fInformationManager = new DocumentInformationManager(this);
        }

        public string Name
        {
            get { return fName; }
            set { fName = value; }
        }

        /// <summary>
        /// The path of the document file.
        /// </summary>
        public string File
        {
            get { return fFile; }
            set { fFile = value; }
        }

        public DateTime DateCreated
        {
            get { return fDateCreated; }
            set { fDateCreated = value; }
        }

        public string Description
        {
            get { return fDescription; }
        }

        public GroupManager GroupManager
        {
            get { return fGroupManager; }
        }

        public InformationManager InformationManager
        {
            get { return fInformationManager; }
        }

        public int ProfileIndex
        {
            get { return fProfileIndex; }
            set { fProfileIndex = value; }
        }

        public override string ToString()
        {
            return fName;
        }

        /// <summary>
        /// The kind of document, told by the file's extension: the program adds Word documents and
        /// Excel spreadsheets; any other file is a plain "Document".
        /// </summary>
        public string GetTypeString()
        {
            switch (Path.GetExtension(fFile).ToLowerInvariant())
            {
                case ".doc":
                case ".docx":
                    return "Word Document";
                case ".xls":
                case ".xlsx":
                    return "Excel Spreadsheet";
                default:
                    return "Document";
            }
        }
    }
}
