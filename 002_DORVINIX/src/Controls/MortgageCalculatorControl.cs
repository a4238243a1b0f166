/*
 * Builds a form for a fixed-rate loan and fills two result labels when Calculate is clicked. The
 * constructor places three input boxes, the button and the labels at fixed pixel positions.
 * Calculate checks each input in turn and stops at the first bad one, reporting it through
 * ShowInputError. Only after all three pass does it compute the payment and write both results.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DORVINIX.Controls
{
    /// <summary>
    /// Works out the monthly payment and the total paid on a fixed-rate loan from its amount, its
    /// annual interest rate and its term in years, by the standard amortisation formula.
    /// </summary>
    public class MortgageCalculatorControl : UserControl
    {
        TextBox fLoanAmountBox;
        TextBox fInterestRateBox;
        TextBox fTermBox;
        Button fCalculateButton;
        Label fMonthlyPaymentLabel;
        Label fTotalPaidLabel;

        public MortgageCalculatorControl()
        {
            this.AutoScroll = true;

            // The boxes share the left edge 170 and are 30 pixels apart; their labels sit 3 pixels
            // lower (15, 45, 75) to line up with the box text.
            this.fLoanAmountBox = CreateBox("fLoanAmountBox", 12);
            this.fInterestRateBox = CreateBox("fInterestRateBox", 42);
            this.fTermBox = CreateBox("fTermBox", 72);

            this.fCalculateButton = new Button();
            this.fCalculateButton.Name = "fCalculateButton";
            this.fCalculateButton.Text = "Calculate";
            this.fCalculateButton.Location = new Point(170, 104);
            this.fCalculateButton.Click += delegate(object sender, EventArgs e)
            {
                this.Calculate();
            };

            // The result labels start empty and are only filled by a successful Calculate.
            this.fMonthlyPaymentLabel = CreateLabel(string.Empty, 170, 145);
            this.fMonthlyPaymentLabel.Name = "fMonthlyPaymentLabel";
            this.fTotalPaidLabel = CreateLabel(string.Empty, 170, 170);
            this.fTotalPaidLabel.Name = "fTotalPaidLabel";

            this.Controls.Add(CreateLabel("Loan amount ($):", 12, 15));
            this.Controls.Add(this.fLoanAmountBox);
            this.Controls.Add(CreateLabel("Annual interest rate (%):", 12, 45));
            this.Controls.Add(this.fInterestRateBox);
            this.Controls.Add(CreateLabel("Term (years):", 12, 75));
            this.Controls.Add(this.fTermBox);
            this.Controls.Add(this.fCalculateButton);
            this.Controls.Add(CreateLabel("Monthly payment:", 12, 145));
            this.Controls.Add(this.fMonthlyPaymentLabel);
            this.Controls.Add(CreateLabel("Total paid:", 12, 170));
            this.Controls.Add(this.fTotalPaidLabel);
        }

        /// <summary>
        /// payment = P * r / (1 - (1 + r)^-n), with r the monthly rate and n the number of
        /// months; at a zero rate the amount is divided evenly over the months.
        /// </summary>
        private void Calculate()
        {
            double amount;
            double rate;
            int years;

            // The Currency style accepts the current culture's currency symbol and thousands
            // separators, so "$250,000" parses in a US culture.
            if (!double.TryParse(this.fLoanAmountBox.Text, NumberStyles.Currency, CultureInfo.CurrentCulture, out amount)
                || amount <= 0)
            {
                ShowInputError("Enter a loan amount greater than zero.");
                return;
            }

            // Trailing percent signs and spaces are trimmed first, so "6.5 %" reads as 6.5. A zero
            // rate is allowed and takes the even-split branch below.
            if (!double.TryParse(this.fInterestRateBox.Text.TrimEnd('%', ' '), NumberStyles.Float, CultureInfo.CurrentCulture, out rate)
                || rate < 0)
            {
                ShowInputError("Enter an interest rate of zero or more.");
                return;
            }

            // An integer parse is used, so a fractional term such as "2.5" is rejected.
            if (!int.TryParse(this.fTermBox.Text, out years) || years <= 0)
            {
                ShowInputError("Enter a term of at least one whole year.");
                return;
            }

            // Example: 100000 at 6% for 30 years gives 360 months, a monthly rate of 0.005, a
            // payment of about 599.55 and a total of about 215838.
            int months = years * 12;
            double monthlyRate = rate / 100 / 12;
            double payment;

            // At a zero rate the formula's denominator would be zero; 12000 over 1 year then gives
            // 1000 a month.
            if (monthlyRate == 0)
                payment = amount / months;
            else
                payment = amount * monthlyRate / (1 - Math.Pow(1 + monthlyRate, -months));

            this.fMonthlyPaymentLabel.Text = payment.ToString("C", CultureInfo.CurrentCulture);
            // The total uses the unrounded payment, so it can differ by a few cents from the shown
            // payment times the months.
            this.fTotalPaidLabel.Text = (payment * months).ToString("C", CultureInfo.CurrentCulture);
        }

        private void ShowInputError(string message)
        {
            // The labels are cleared so an earlier result does not stay beside rejected input.
            this.fMonthlyPaymentLabel.Text = string.Empty;
            this.fTotalPaidLabel.Text = string.Empty;
            MessageBox.Show(message, "Mortgage Calculator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private static TextBox CreateBox(string name, int top)
        {
            TextBox box = new TextBox();
            box.Name = name;
            box.Location = new Point(170, top);
            box.Width = 120;
            return box;
        }

        private static Label CreateLabel(string text, int left, int top)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Location = new Point(left, top);
            return label;
        }
    }
}
