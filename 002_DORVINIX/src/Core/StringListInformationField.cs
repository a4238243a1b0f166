/*
 * Holds a StringList as an information field value, converting it to text and back with
 * StringList's own formatting and parsing.
 */
using Galvevex;

namespace DORVINIX.Core
{
    public class StringListInformationField : InformationField
    {
        public StringListInformationField(string group, string name, StringList value)
            : base(group, name, value)
        {
        }

        protected override string GetStringValue()
        {
            // The cast relies on fValue holding a StringList.
            return StringList.CreateStringRepresentation((StringList)fValue);
        }
        protected override void SetStringValue(string value)
        {
            fValue = StringList.Parse(value);
        }
    }
}
