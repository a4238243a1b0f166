using System;

namespace DORVINIX.Core
{
    /// <summary>
    /// Provides a store for a boolean value.
    /// </summary>
    public class BooleanEventArgs : EventArgs
    {
        private Boolean fValue;
        public BooleanEventArgs(Boolean value)
        {
            fValue = value;
        }
        public Boolean Value
        {
            get
            {
                return fValue;
            }
        }
    }
}
