/*
 * Builds a fixed-size modal dialog with a text box for the street address, a short-format date
 * picker and a whole-number price spinner, placed at absolute pixel positions in three rows. The
 * OK and Cancel buttons carry DialogResult values, so clicking either one closes a modal show with
 * that result and needs no handler. Enter and Esc do the same through AcceptButton and
 * CancelButton. The caller then reads the three read-only properties, which come straight from the
 * controls with no checks, so an empty address is returned as an empty string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DORVINIX.Controls
{
    /// <summary>
    /// Asks for a new comp's street address, sell date and sell price in whole dollars. The form
    /// is shared, so what was entered last time is still there on the next use.
    /// </summary>
    public class NewCompForm : Form
    {
        TextBox fStreetAddressBox;
        DateTimePicker fSellDatePicker;
        NumericUpDown fSellPriceBox;
        Button fOkButton;
        Button fCancelButton;

        public NewCompForm()
        {
            this.Text = "New Comp";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(320, 145);

            this.fStreetAddressBox = new TextBox();
            this.fStreetAddressBox.Name = "fStreetAddressBox";
            this.fStreetAddressBox.Location = new Point(110, 12);
            this.fStreetAddressBox.Width = 198;

            this.fSellDatePicker = new DateTimePicker();
            this.fSellDatePicker.Name = "fSellDatePicker";
            this.fSellDatePicker.Format = DateTimePickerFormat.Short;
            this.fSellDatePicker.Location = new Point(110, 42);
            this.fSellDatePicker.Width = 120;

            this.fSellPriceBox = new NumericUpDown();
            this.fSellPriceBox.Name = "fSellPriceBox";
            this.fSellPriceBox.Minimum = 0;
            // With the minimum at 0 and the maximum at int.MaxValue, the (int) cast in SellPrice
            // can never overflow or go negative.
            this.fSellPriceBox.Maximum = int.MaxValue;
            this.fSellPriceBox.DecimalPlaces = 0;
            this.fSellPriceBox.ThousandsSeparator = true;
            // The arrows step by 1000, so 250,000 becomes 251,000; a typed value need not be a
            // multiple of 1000.
            this.fSellPriceBox.Increment = 1000;
            this.fSellPriceBox.Location = new Point(110, 72);
            this.fSellPriceBox.Width = 120;

            this.fOkButton = new Button();
            this.fOkButton.Name = "fOkButton";
            this.fOkButton.Text = "OK";
            this.fOkButton.DialogResult = DialogResult.OK;
            this.fOkButton.Location = new Point(152, 110);

            this.fCancelButton = new Button();
            this.fCancelButton.Name = "fCancelButton";
            this.fCancelButton.Text = "Cancel";
            this.fCancelButton.DialogResult = DialogResult.Cancel;
            this.fCancelButton.Location = new Point(233, 110);

            this.Controls.Add(CreateLabel("Street address:", 15));
            this.Controls.Add(this.fStreetAddressBox);
            this.Controls.Add(CreateLabel("Sell date:", 45));
            this.Controls.Add(this.fSellDatePicker);
            this.Controls.Add(CreateLabel("Sell price ($):", 75));
            this.Controls.Add(this.fSellPriceBox);
            this.Controls.Add(this.fOkButton);
            this.Controls.Add(this.fCancelButton);

            this.AcceptButton = this.fOkButton;
            this.CancelButton = this.fCancelButton;
        }

        public string StreetAddress
        {
            get { return this.fStreetAddressBox.Text; }
        }

        public DateTime SellDate
        {
            // Date drops the time of day the picker carries, so 3:45 PM on a given day comes back
            // as midnight of that day.
            get { return this.fSellDatePicker.Value.Date; }
        }

        /// <summary>
        /// The sell price in whole dollars.
        /// </summary>
        public int SellPrice
        {
            // Value is a decimal, and the explicit cast truncates any fraction toward zero.
            get { return (int)this.fSellPriceBox.Value; }
        }

        private static Label CreateLabel(string text, int top)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            // Every label sits at a left margin of 12, with its top 3 pixels below its input's top
            // (15 against 12, for example), so the text lines up with the box beside it.
            label.Location = new Point(12, top);
            return label;
        }
    }
}
