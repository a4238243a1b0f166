/*
 * Abstract ScriptState that appends every character except a space to a private string; a space
 * makes the base Interpret end the state instead.
 */
namespace Galvevex.ImprovedScripting
{
    public abstract class IdentifierScriptState : ScriptState
    {
        private string fCurrentString;

        public IdentifierScriptState()
        {
            fCurrentString = string.Empty;
        }

        protected override bool IsValidNextChar(char c)
        {
            return c != ' ';
        }

        protected override void AccumulateChar(char c)
        {
            fCurrentString += c;
        }
    }
}
