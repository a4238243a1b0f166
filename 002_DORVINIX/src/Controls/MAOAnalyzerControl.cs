/*
 * Lays out two areas at fixed coordinates. On the left are the active profile's MAOEquation
 * objects and the name and expression boxes for adding one. On the right, a top-down flow panel
 * holds the selected equation's text, one label and text box per variable, the Calculate button
 * and the result. Selecting an equation rebuilds the variable boxes through ShowEquation.
 * Calculate collects those boxes into a variable-to-value dictionary and passes it to the
 * equation's Expression.Evaluate. RefreshEquations reloads the list from Program.ActiveUserProfile
 * when visibility or parent changes, and does nothing while no profile is active.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using DORVINIX.Finance;

namespace DORVINIX.Controls
{
    /// <summary>
    /// Lists the active profile's MAO equations, adds new ones, and evaluates the selected one
    /// with a value typed for each of its variables. The control is built before login, so the
    /// list is read again whenever it is shown.
    /// </summary>
    public class MAOAnalyzerControl : UserControl
    {
        ListBox fEquationList;
        TextBox fNameBox;
        TextBox fExpressionBox;
        Button fAddButton;
        Label fExpressionLabel;
        TableLayoutPanel fVariablePanel;
        Button fCalculateButton;
        Label fResultLabel;
        /// <summary>
        /// Holds the text boxes of the shown equation in variable order. ShowEquation rebuilds the
        /// list and Calculate reads it, so both always work on the same set of boxes.
        /// </summary>
        List<TextBox> fVariableBoxes;

        public MAOAnalyzerControl()
        {
            this.AutoScroll = true;

            this.fVariableBoxes = new List<TextBox>();

            this.fEquationList = new ListBox();
            this.fEquationList.Name = "fEquationList";
            // The list shows each equation's Name property, while the items themselves stay
            // MAOEquation objects that the handlers cast back.
            this.fEquationList.DisplayMember = "Name";
            this.fEquationList.IntegralHeight = false;
            this.fEquationList.Location = new Point(12, 30);
            this.fEquationList.Size = new Size(220, 200);
            this.fEquationList.SelectedIndexChanged += delegate(object sender, EventArgs e)
            {
                // When the selection is cleared, SelectedItem is null and the cast yields null,
                // which ShowEquation treats as showing nothing.
                this.ShowEquation(this.fEquationList.SelectedItem as MAOEquation);
            };

            this.fNameBox = new TextBox();
            this.fNameBox.Name = "fNameBox";
            this.fNameBox.Location = new Point(85, 242);
            this.fNameBox.Width = 147;

            this.fExpressionBox = new TextBox();
            this.fExpressionBox.Name = "fExpressionBox";
            this.fExpressionBox.Location = new Point(85, 270);
            this.fExpressionBox.Width = 147;

            this.fAddButton = new Button();
            this.fAddButton.Name = "fAddButton";
            this.fAddButton.Text = "Add";
            this.fAddButton.Location = new Point(157, 298);
            this.fAddButton.Click += delegate(object sender, EventArgs e)
            {
                this.AddEquation();
            };

            this.fExpressionLabel = new Label();
            this.fExpressionLabel.Name = "fExpressionLabel";
            this.fExpressionLabel.AutoSize = true;

            this.fVariablePanel = new TableLayoutPanel();
            this.fVariablePanel.ColumnCount = 2;
            this.fVariablePanel.AutoSize = true;

            this.fCalculateButton = new Button();
            this.fCalculateButton.Name = "fCalculateButton";
            this.fCalculateButton.Text = "Calculate";
            // ShowEquation turns the button on only when it has built boxes for an equation, and
            // turns it off again when it is given null.
            this.fCalculateButton.Enabled = false;
            this.fCalculateButton.Click += delegate(object sender, EventArgs e)
            {
                this.Calculate();
            };

            this.fResultLabel = new Label();
            this.fResultLabel.Name = "fResultLabel";
            this.fResultLabel.AutoSize = true;

            // The selected equation's text, its variable boxes, the button and the result stack
            // downwards, so the button moves with the number of variables.
            FlowLayoutPanel selectedPanel = new FlowLayoutPanel();
            selectedPanel.FlowDirection = FlowDirection.TopDown;
            selectedPanel.WrapContents = false;
            selectedPanel.AutoSize = true;
            selectedPanel.Location = new Point(250, 30);
            selectedPanel.Controls.Add(this.fExpressionLabel);
            selectedPanel.Controls.Add(this.fVariablePanel);
            selectedPanel.Controls.Add(this.fCalculateButton);
            selectedPanel.Controls.Add(this.fResultLabel);

            this.Controls.Add(CreateLabel("Equations:", 12, 12));
            this.Controls.Add(this.fEquationList);
            this.Controls.Add(CreateLabel("Name:", 12, 245));
            this.Controls.Add(this.fNameBox);
            this.Controls.Add(CreateLabel("Expression:", 12, 273));
            this.Controls.Add(this.fExpressionBox);
            this.Controls.Add(this.fAddButton);
            this.Controls.Add(CreateLabel("Selected equation:", 250, 12));
            this.Controls.Add(selectedPanel);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Both handlers call the same refresh. RefreshEquations returns at once unless the
            // control is visible, has a parent and a profile is active.
            this.RefreshEquations();
        }

        /// <summary>
        /// The main panel removes the control and adds it back each time it is shown.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            this.RefreshEquations();
        }

        /// <summary>
        /// Lists the active profile's equations again, keeping the selection where the equation is
        /// still there.
        /// </summary>
        private void RefreshEquations()
        {
            // Before login there is no active profile. While the control is hidden or detached,
            // the list is left as it is and reloaded on the next showing.
            if (!this.Visible || this.Parent == null || Program.ActiveUserProfile == null)
                return;

            // The selection is saved first because clearing the items drops it.
            object selected = this.fEquationList.SelectedItem;

            this.fEquationList.Items.Clear();
            foreach (MAOEquation equation in Program.ActiveUserProfile.MAOEquationList)
            {
                this.fEquationList.Items.Add(equation);
            }

            // Contains compares with Equals, so the old selection is restored only when the
            // reloaded list holds an equal item. Restoring it raises SelectedIndexChanged, which
            // rebuilds the variable boxes. Otherwise the right side is emptied.
            if (selected != null && this.fEquationList.Items.Contains(selected))
                this.fEquationList.SelectedItem = selected;
            else
                this.ShowEquation(null);
        }

        /// <summary>
        /// The equation is added only when its expression can be read; it is saved with the
        /// profile.
        /// </summary>
        private void AddEquation()
        {
            string name = this.fNameBox.Text.Trim();
            string text = this.fExpressionBox.Text.Trim();

            // Both fields were trimmed, so input of spaces alone counts as empty.
            if (name.Length == 0 || text.Length == 0)
            {
                MessageBox.Show("Enter a name and an expression.", "MAO Analyzer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            MAOEquation equation = new MAOEquation(name, text);
            try
            {
                // Reading the variables parses the expression.
                List<string> variables = equation.Expression.Variables;
            }
            catch (Exception)
            {
                // Any exception while parsing stops here, before the equation reaches the profile.
                // The typed text is left in the boxes so it can be corrected.
                MessageBox.Show("The expression '" + text + "' cannot be read.", "MAO Analyzer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The equation goes into the profile's list first and is then added to the list box
            // directly. Selecting it raises SelectedIndexChanged, which builds its variable boxes.
            Program.ActiveUserProfile.MAOEquationList.Add(equation);

            this.fNameBox.Text = string.Empty;
            this.fExpressionBox.Text = string.Empty;

            this.fEquationList.Items.Add(equation);
            this.fEquationList.SelectedItem = equation;
        }

        /// <summary>
        /// Builds one input box per variable of the equation, each named after its variable.
        /// </summary>
        private void ShowEquation(MAOEquation equation)
        {
            // Layout is suspended while the rows are removed and added, so the table lays out once
            // at ResumeLayout.
            this.fVariablePanel.SuspendLayout();
            this.fVariablePanel.Controls.Clear();
            // With two columns and no rows, each label and box pair added below fills one new row.
            this.fVariablePanel.RowCount = 0;
            this.fVariableBoxes.Clear();
            this.fResultLabel.Text = string.Empty;

            if (equation == null)
            {
                this.fExpressionLabel.Text = string.Empty;
                this.fCalculateButton.Enabled = false;
            }
            else
            {
                this.fExpressionLabel.Text = equation.Name + " = " + equation.ExpressionString;

                foreach (string variable in equation.Expression.Variables)
                {
                    Label label = new Label();
                    label.Text = variable + ":";
                    label.AutoSize = true;
                    label.Anchor = AnchorStyles.Left;

                    TextBox box = new TextBox();
                    // Name and Tag both hold the variable. Calculate uses Tag as the dictionary
                    // key and in its error message.
                    box.Name = variable;
                    box.Tag = variable;
                    box.Width = 120;

                    this.fVariablePanel.Controls.Add(label);
                    this.fVariablePanel.Controls.Add(box);
                    this.fVariableBoxes.Add(box);
                }

                this.fCalculateButton.Enabled = true;
            }

            this.fVariablePanel.ResumeLayout();
        }

        private void Calculate()
        {
            // This is the selection ShowEquation last built the boxes for, so each box matches one
            // of its variables.
            MAOEquation equation = this.fEquationList.SelectedItem as MAOEquation;
            Dictionary<string, double> values = new Dictionary<string, double>();

            foreach (TextBox box in this.fVariableBoxes)
            {
                double value;
                // Parsing follows the current culture and allows exponents and group separators.
                // Under en-US, for example, "1,250.5" reads as 1250.5. The first box that fails
                // stops the calculation and names its variable.
                if (!double.TryParse(box.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value))
                {
                    this.fResultLabel.Text = string.Empty;
                    MessageBox.Show("Enter a number for " + (string)box.Tag + ".", "MAO Analyzer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Indexer assignment rather than Add means a variable listed twice keeps the value
                // of its last box instead of throwing.
                values[(string)box.Tag] = value;
            }

            try
            {
                // The result is shown with two decimals and the current culture's group
                // separators. Under en-US, 123456.789 shows as "Value: 123,456.79".
                this.fResultLabel.Text = "Value: " + equation.Expression.Evaluate(values).ToString("N2", CultureInfo.CurrentCulture);
            }
            catch (Exception ex)
            {
                // Any failure in Evaluate clears the previous result and reports the exception's
                // message instead of letting it escape the click handler.
                this.fResultLabel.Text = string.Empty;
                MessageBox.Show("The equation cannot be evaluated: " + ex.Message, "MAO Analyzer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Builds an auto-sized label at a fixed position for the headings placed directly on the
        /// control.
        /// </summary>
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
