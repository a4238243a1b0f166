/*
 * Routes the application's File and Edit commands. Setting ActiveObject asks the object for its UI
 * type, gives the object to that type, and copies the type's file and edit options into the
 * manager's own option sets. Each edit command then goes to whichever type is active.
 * AllOptionsOff switches to a NullUIType instead. The File methods show input dialogs and, on OK,
 * create items through the active user profile and add them through the control manager.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using Galvevex;
using DORVINIX.Core;
using DORVINIX.RealEstate;
using DORVINIX.UI.Types;

namespace DORVINIX.UI
{
    public class UIManager
    {
        #region Clipboard

        /// <summary>
        /// Passed to every UI type and to the NullUIType this manager creates, so cut, copy and
        /// paste share one store.
        /// </summary>
        private Clipboard fClipboard;

        #endregion

        #region UITypes

        /// <summary>
        /// Null until AllOptionsOff or the ActiveObject setter runs. The edit methods below call it
        /// without a null check, so one of those two must run first.
        /// </summary>
        private UITypeBase fActiveType;
        private NullUIType fNullUIType;

        #endregion

        #region UIOptions

        private FileMenuOptions fFileMenuOptions;
        private EditMenuOptions fEditMenuOptions;

        #endregion

        #region UIObjects

        DataGridViewRowUIObject fDataGridViewRowUIObject;
        DataGridViewTextBoxCellUIObject fDataGridViewTextBoxCellUIObject;
        private IUIObject fActiveObject;

        #endregion

        #region Methods

        public UIManager()
        {
            fClipboard = new Clipboard();

            fNullUIType = new NullUIType(fClipboard);

            fDataGridViewRowUIObject = new DataGridViewRowUIObject();
            fDataGridViewTextBoxCellUIObject = new DataGridViewTextBoxCellUIObject();

            // The handler reads fEditMenuOptions only when it fires, so subscribing before that
            // field is assigned below works as long as the clipboard is not emptied during
            // construction.
            fClipboard.Emptied += delegate(Object o, EventArgs e)
                {
                    fEditMenuOptions.PasteEnabled = false;
                };

            fFileMenuOptions = new FileMenuOptions();
            fEditMenuOptions = new EditMenuOptions();
        }

        /// <summary>
        /// Sends edit commands to the NullUIType and copies its file and edit options into the
        /// manager's option sets.
        /// </summary>
        public void AllOptionsOff()
        {
            fActiveType = fNullUIType;
            fFileMenuOptions.SetOptions(fNullUIType.FileMenuOptions);
            fEditMenuOptions.SetOptions(fNullUIType.EditMenuOptions);
        }

        #endregion

        #region Properties
        
        public IUIObject ActiveObject
        {
            // Order matters: the type is built from the object and given the object before its
            // options are copied. The value must not be null, because GetUIType is called on it.
            set
            {
                fActiveObject = value;
                fActiveType = fActiveObject.GetUIType(fClipboard);
                fActiveType.ActiveObject = fActiveObject;
                fFileMenuOptions.SetOptions(fActiveType.FileMenuOptions);
                fEditMenuOptions.SetOptions(fActiveType.EditMenuOptions);
            }
        }

        public FileMenuOptions FileMenuOptions
        {
            get { return fFileMenuOptions; }
        }

        public EditMenuOptions EditMenuOptions
        {
            get { return fEditMenuOptions; }
        }

        public DataGridViewTextBoxCellUIObject DataGridViewTextBoxCellUIObject
        {
            get { return fDataGridViewTextBoxCellUIObject; }
        }

        public DataGridViewRowUIObject DataGridViewRowUIObject
        {
            get { return fDataGridViewRowUIObject; }
        }

        #endregion

        #region File Methods

        /// <summary>
        /// The entered address is used both to create the property and as its Location / Street
        /// Address field.
        /// </summary>
        public void NewProperty()
        {
            DialogResult result = Program.ControlManager.NewStringForm.ShowDialog("New Property", "Property Address:");
            if (result == DialogResult.OK)
            {
                RealEstate.Property propertyToAdd = Program.ActiveUserProfile.CreateProperty(
                    Program.ControlManager.NewStringForm.String);
                propertyToAdd.InformationManager.Groups["Location"]["Street Address"].StringValue =
                    Program.ControlManager.NewStringForm.String;
                Program.ControlManager.AddItem(propertyToAdd);
            }
        }

        /// <summary>
        /// Besides adding the contact, moves the active navigation tree to it.
        /// </summary>
        public void NewContact()
        {
            DialogResult result = Program.ControlManager.NewContactForm.ShowDialog();
            if (result == DialogResult.OK)
            {
                People.Contact contactToAdd = Program.ActiveUserProfile.CreateContact(Program.ControlManager.NewContactForm.Title,
                    Program.ControlManager.NewContactForm.FirstName, Program.ControlManager.NewContactForm.LastName);
                Program.ControlManager.AddItem(contactToAdd);
                Program.ControlManager.ActiveNavigationTree.NavigateTo(contactToAdd);
            }
        }

        public void NewTask()
        {
            DialogResult result = Program.ControlManager.NewStringForm.ShowDialog("New Task", "Task Name:");
            if (result == DialogResult.OK)
            {
                Tasks.Task taskToAdd = Program.ActiveUserProfile.CreateTask(Program.ControlManager.NewStringForm.String);
                Program.ControlManager.AddItem(taskToAdd);
            }
        }

        /// <summary>
        /// Asks for the file first and the name second; cancelling either step adds nothing, and
        /// the dialog is disposed in both cases. Returns true whether or not a document was added.
        /// </summary>
        public bool NewWordDocument()
        {
            OpenFileDialog d = new OpenFileDialog();
            d.CheckFileExists = true;
            d.CheckPathExists = true;
            d.Multiselect = false;
            d.Title = "Open Word Document";
            d.Filter = "Word Documents (*.doc)|*.doc";
            DialogResult result = d.ShowDialog();
            if (result == DialogResult.OK)
            {
                result = Program.ControlManager.NewStringForm.ShowDialog("New Word Document", "Document Name:");
                if (result == DialogResult.OK)
                    Program.ControlManager.AddItem(Program.ActiveUserProfile.CreateDocument(
                        Program.ControlManager.NewStringForm.String, d.FileName));
            }
            d.Dispose();
            return true;
        }

        /// <summary>
        /// Same two-step flow as NewWordDocument, but with an .xls filter and no return value.
        /// </summary>
        public void NewExcelDocument()
        {
            OpenFileDialog d = new OpenFileDialog();
            d.CheckFileExists = true;
            d.CheckPathExists = true;
            d.Multiselect = false;
            d.Title = "Open Excel Spreadsheet";
            d.Filter = "Excel Spreadsheets (*.xls)|*.xls";
            DialogResult result = d.ShowDialog();
            if (result == DialogResult.OK)
            {
                result = Program.ControlManager.NewStringForm.ShowDialog("New Excel Spreadsheet", "Spreadsheet Name:");
                if (result == DialogResult.OK)
                    Program.ControlManager.AddItem(Program.ActiveUserProfile.CreateDocument(
                        Program.ControlManager.NewStringForm.String, d.FileName));
            }
            d.Dispose();
        }

        /// <summary>
        /// The comp is created under the active user profile's ActiveProperty, which must be set.
        /// </summary>
        public void NewComp()
        {
            DialogResult result = Program.ControlManager.NewCompForm.ShowDialog();
            if (result == DialogResult.OK)
            {
                Comp compToAdd = Program.ActiveUserProfile.ActiveProperty.CreateComp(
                    Program.ControlManager.NewCompForm.StreetAddress,
                    Program.ControlManager.NewCompForm.SellDate,
                    Program.ControlManager.NewCompForm.SellPrice);
                Program.ControlManager.AddItem(compToAdd);
            }
        }

        #endregion

        #region Edit Methods

        /// <summary>
        /// Each edit command goes to the active UI type, which decides what the command does for
        /// the current object.
        /// </summary>
        public void Cut()
        {
            fActiveType.Cut();
        }

        public void Copy()
        {
            fActiveType.Copy();
        }

        public void Paste()
        {
            fActiveType.Paste();
        }

        public void Delete()
        {
            fActiveType.Delete();
        }

        public void SelectAll()
        {
            fActiveType.SelectAll();
        }

        public void Undo()
        {
            fActiveType.Undo();
        }

        public void Redo()
        {
            fActiveType.Redo();
        }

        public void Find()
        {
            fActiveType.Find();
        }

        public void Print()
        {
            fActiveType.Print();
        }

        #endregion
    }
}
