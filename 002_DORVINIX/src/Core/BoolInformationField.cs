namespace DORVINIX.Core
{
    /// <summary>
    /// A field whose value is a bool. Its text form is "True" or "False".
    /// </summary>
    public class BoolInformationField : InformationField
    {
        public BoolInformationField(string group, string name, bool value)
            : base(group, name, value)
        {
        }

        /// <summary>
        /// bool.Parse takes "true" or "false" in any case, with surrounding white space.
        /// </summary>
        protected override void SetStringValue(string value)
        {
            fValue = bool.Parse(value);
        }
    }
}
