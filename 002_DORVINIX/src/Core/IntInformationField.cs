namespace DORVINIX.Core
{
    /// <summary>
    /// A field whose value is an int, written and read in the current culture.
    /// </summary>
    public class IntInformationField : InformationField
    {
        public IntInformationField(string group, string name, int value)
            : base(group, name, value)
        {
        }

        protected override string GetStringValue()
        {
            return ((int)fValue).ToString();
        }

        protected override void SetStringValue(string value)
        {
            fValue = int.Parse(value);
        }
    }
}
