using System;
using System.Windows.Forms;

namespace DORVINIX.Core
{
    /// <summary>
    /// A field whose value is a member of an enum. Its text form is the member name, and the value
    /// cell is a drop-down of the enum's members.
    /// </summary>
    public class EnumInformationField : InformationField
    {
        private Type fEnumType;

        public EnumInformationField(Type enumType, string group, string name, object value)
            : base(group, name, value)
        {
            fEnumType = enumType;
        }

        /// <summary>
        /// The drop-down holds the enum values themselves and takes the enum type as its value
        /// type, so a chosen entry and the typed value the panel writes back are both found among
        /// the items.
        /// </summary>
        public override DataGridViewCell GetValueCell()
        {
            DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
            cell.ValueType = fEnumType;
            foreach (object member in Enum.GetValues(fEnumType))
                cell.Items.Add(member);
            cell.Value = fValue;
            return cell;
        }

        protected override string GetStringValue()
        {
            return fValue.ToString();
        }

        /// <summary>
        /// Takes a member name only (case-sensitive). Enum.Parse also reads numbers and
        /// comma-joined names, so a result that is no single member is refused as well.
        /// </summary>
        protected override void SetStringValue(string value)
        {
            object parsed = Enum.Parse(fEnumType, value);
            if (!Enum.IsDefined(fEnumType, parsed))
                throw new ArgumentException("'" + value + "' is not a member of " + fEnumType.Name + ".");
            fValue = parsed;
        }
    }
}
