namespace DORVINIX.Core
{
    /// <summary>
    /// A field whose value is an int. Its text is read in the current culture, as int.ToString
    /// writes it.
    /// </summary>
    public class IntInformationField : InformationField
    {
        public IntInformationField(string group, string name, int value)
            : base(group, name, value)
        {
        }

        protected override void SetStringValue(string value)
        {
            fValue = int.Parse(value);
        }
    }
}
