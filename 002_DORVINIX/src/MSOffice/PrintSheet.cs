using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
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
            // GetAvailableFields is virtual and runs from this constructor, before any subclass
            // constructor body, so overrides must not rely on subclass fields.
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
            // The selection form is shared, so SelectedObjects must be read before another dialog
            // reuses it.
            DialogResult result = Program.ControlManager.ObjectSelectionForm.ShowDialog(
                "Select Fields", fAvailableFields);
            if (result == DialogResult.OK)
            {
                List<string> headers = new List<string>();
                List<List<string>> values = new List<List<string>>();
                for (int i = 0; i < fObjects.Count; i++)
                {
                    List<string> rowValues = new List<string>();
                    foreach (object o in Program.ControlManager.ObjectSelectionForm.SelectedObjects)
                    {
                        // The available fields are strings, so each selected object casts back to
                        // a field name.
                        string fieldName = (string)o;
                        // Headers come from the first row only; with no objects, the header list
                        // stays empty.
                        if (i == 0)
                        {
                            headers.Add(fieldName);
                        }
                        // A field the object does not have becomes an empty cell, which keeps
                        // every row aligned with the headers.
                        InformationField f = fObjects[i].InformationManager.GetField(fieldName);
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
                result = Program.ControlManager.NewStringForm.ShowDialog("Document Header Text", "Header Text:");
                if (result == DialogResult.OK)
                {
                    string headerText = Program.ControlManager.NewStringForm.String;
                    int copies;
                    string printerName;
                    result = Program.ControlManager.ShowPrintDialog("Print...", out printerName, out copies);
                    if (result == DialogResult.OK)
                    {
                        PrintDocument document = Program.ControlManager.PrintDocument;
                        document.PrinterSettings.PrinterName = printerName;
                        document.PrinterSettings.Copies = (short)copies;
                        // Each page starts with the header text and the header row, then takes
                        // the rows that fit below them.
                        int next = 0;
                        PrintPageEventHandler printPage = delegate(object sender, PrintPageEventArgs e)
                        {
                            // The page is drawn in points, the page unit in which Mono puts text
                            // where it puts the margins; the margins are in hundredths of an inch.
                            e.Graphics.PageUnit = GraphicsUnit.Point;
                            RectangleF margins = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f,
                                e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
                            Font font = SystemFonts.DefaultFont;
                            float lineHeight = font.GetHeight(e.Graphics);
                            float y = margins.Top;
                            e.Graphics.DrawString(headerText, font, Brushes.Black, margins.Left, y);
                            y += 2 * lineHeight;
                            PrintRow(e.Graphics, margins, headers, y, font);
                            y += lineHeight;
                            for (; next < values.Count && y + lineHeight <= margins.Bottom; next++)
                            {
                                PrintRow(e.Graphics, margins, values[next], y, font);
                                y += lineHeight;
                            }
                            e.HasMorePages = next < values.Count;
                        };
                        document.PrintPage += printPage;
                        try
                        {
                            document.Print();
                        }
                        finally
                        {
                            document.PrintPage -= printPage;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prints the cells one line high in equal columns across the margins, each cut at its
        /// column's edge.
        /// </summary>
        private static void PrintRow(Graphics graphics, RectangleF margins, List<string> cells, float y, Font font)
        {
            float width = margins.Width / cells.Count;
            for (int i = 0; i < cells.Count; i++)
            {
                RectangleF cell = new RectangleF(margins.Left + i * width, y, width, font.GetHeight(graphics));
                graphics.DrawString(cells[i], font, Brushes.Black, cell);
            }
        }
    }
}
