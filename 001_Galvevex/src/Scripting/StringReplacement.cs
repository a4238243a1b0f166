/*
 * Value-type formatter that passes its input to String.Replace with ToBeReplaced and Replacement;
 * both are public, writable fields.
 */
using System;

namespace Galvevex.Scripting
{
    public struct StringReplacement : IStringFormatter
    {
        public string ToBeReplaced;
        public string Replacement;

        public StringReplacement(string toBeReplaced, string replacement)
        {
            ToBeReplaced = toBeReplaced;
            Replacement = replacement;
        }

        #region IStringFormatter Members

        public string FormatString(string input)
        {
            return String.Replace(input, ToBeReplaced, Replacement);
        }
        #endregion
    }
}
