using System;

namespace DORVINIX.Core
{
    /// <summary>
    /// A field whose value is a member of an enum. Its text form is the member name.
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
        /// Takes a member name (case-sensitive). Enum.Parse also reads numbers and comma-joined
        /// names; a result that is no member of the enum is refused.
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
