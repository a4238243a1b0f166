using System;
using System.Windows.Forms;

namespace DORVINIX.Core
{
    /// <summary>
    /// One named value of an information group. The plain field holds a string; subclasses hold a
    /// typed value and convert it to and from text in GetStringValue and SetStringValue.
    /// </summary>
    public class InformationField
    {
        private InformationManager fInformationManager;
        private string fGroup;
        private string fName;

        protected object fValue;

        /// <summary>
        /// Fires after every change through Value or StringValue, with the new typed value as the
        /// sender. The value is already stored when the handlers run.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// A blank field, as the information panel creates for a new row: empty name and value,
        /// group set afterwards.
        /// </summary>
        public InformationField()
            : this(null, string.Empty, string.Empty)
        {
        }

        public InformationField(string group, string name, object value)
        {
            fGroup = group;
            fName = name;
            fValue = value;
        }

        /// <summary>
        /// The name of the group that holds this field.
        /// </summary>
        public string Group
        {
            get { return fGroup; }
            set { fGroup = value; }
        }

        public string Name
        {
            get { return fName; }
            set { fName = value; }
        }

        public object Value
        {
            get { return fValue; }
            set
            {
                fValue = value;
                OnValueChanged();
            }
        }

        /// <summary>
        /// The value as text. Setting it converts the text first, so ValueChanged carries the
        /// converted value; text the field cannot convert throws, which AcceptsStringValue checks
        /// beforehand.
        /// </summary>
        public string StringValue
        {
            get { return GetStringValue(); }
            set
            {
                SetStringValue(value);
                OnValueChanged();
            }
        }

        /// <summary>
        /// The manager that holds this field's group, or null while the group belongs to none. Its
        /// FieldValueChanged is raised after each change of this field.
        /// </summary>
        internal InformationManager InformationManager
        {
            get { return fInformationManager; }
            set { fInformationManager = value; }
        }

        /// <summary>
        /// Tells whether StringValue would take the text. The text is converted on trial and the
        /// stored value put back, so no event fires and the field is left as it was.
        /// </summary>
        public virtual bool AcceptsStringValue(string value)
        {
            object storedValue = fValue;
            try
            {
                SetStringValue(value);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                // Enum.Parse rejects an unknown name this way; a null text also lands here.
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
            finally
            {
                fValue = storedValue;
            }
        }

        /// <summary>
        /// The cell of the "Information" column: the field name as text.
        /// </summary>
        public DataGridViewCell GetInformationCell()
        {
            DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
            cell.Value = fName;
            return cell;
        }

        /// <summary>
        /// The cell of the "Value" column: the value as text, for every kind of field, so that the
        /// panel's text-cell edit commands work on it and typed text goes through
        /// AcceptsStringValue. (Mono's grid does not open an editor on a combo-box cell.)
        /// </summary>
        public DataGridViewCell GetValueCell()
        {
            DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
            cell.Value = StringValue;
            return cell;
        }

        /// <summary>
        /// The text form of the value, so that a field written into text (for example a bookmark)
        /// reads as its value.
        /// </summary>
        public override string ToString()
        {
            return StringValue;
        }

        protected virtual string GetStringValue()
        {
            if (fValue == null)
                return null;
            return fValue.ToString();
        }

        protected virtual void SetStringValue(string value)
        {
            fValue = value;
        }

        private void OnValueChanged()
        {
            if (ValueChanged != null)
                ValueChanged(fValue, EventArgs.Empty);
            if (fInformationManager != null)
                fInformationManager.OnFieldValueChanged(this);
        }
    }
}
