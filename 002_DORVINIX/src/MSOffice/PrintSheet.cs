/*
 * Prints a table of chosen fields for a list of information objects. The subclass supplies the
 * field names once, during construction, and the user picks some of them in a selection dialog.
 * Each object in Objects then becomes one row holding the string value of each chosen field, with
 * headers in selection order.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DORVINIX.Core;

namespace DORVINIX.MSOffice
{
    public abstract class PrintSheet<T> where T : IInformationObject
    {
        private List<object> fAvailableFields;
        private List<T> fObjects;

        /// <summary>
        /// Gets the available fields.
        /// </summary>
        protected abstract IEnumerable<object> GetAvailableFields();

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintSheet&lt;T&gt;"/> class.
        /// </summary>
        public PrintSheet()
        {
            // The abstract GetAvailableFields is called from the base constructor, so the override
            // runs before the subclass's own constructor body.
            fAvailableFields = new List<object>();
            fAvailableFields.AddRange(GetAvailableFields());
            fObjects = new List<T>();
        }

        /// <summary>
        /// Gets the objects.
        /// </summary>
        internal List<T> Objects
        {
            get { return fObjects; }
        }

        /// <summary>
        /// Prints the information sheet.
        /// </summary>
        public void Print()
        {
            DialogResult result = Program.ControlManager.ObjectSelectionForm.ShowDialog(
                "Select Fields", fAvailableFields);
            if (result == DialogResult.OK)
            {
                List<string> headers = new List<string>();
                List<List<string>> values = new List<List<string>>();
                // Headers are collected only while the first row is filled, so with no objects
                // both the headers and the rows stay empty.
                for (int i = 0; i < fObjects.Count; i++)
                {
                    List<string> rowValues = new List<string>();
                    foreach (object o in Program.ControlManager.ObjectSelectionForm.SelectedObjects)
                    {
                        string fieldName = (string)o;
                        if (i == 0)
                        {
                            headers.Add(fieldName);
                        }
                        InformationField f = fObjects[i].InformationManager.GetField(fieldName);
                        // A field the object lacks gives an empty cell, which keeps every row as
                        // wide as the headers; picking Name and Priority for three tasks yields
                        // two headers and three rows of two cells.
                        if (f != null)
                        {
                            rowValues.Add(f.StringValue);
                        }
                        else
                        {
                            rowValues.Add(string.Empty);
                        }
                    }
                    values.Add(rowValues);
                }
                Program.ControlManager.PrintRows(headers, values);
            }
        }
    }
}
