/*
 * Feeds a string to the parser one character at a time: while a state is active each character
 * goes to it, otherwise to SearchForNextScriptState, whose body is empty here.
 */
namespace Galvevex.ImprovedScripting
{
    public class ScriptParser
    {
        private ScriptState fScriptState;
        private bool fHasActiveScriptState;

        public ScriptParser()
        {
            fHasActiveScriptState = false;
        }

        public void Parse(string str)
        {
            for (int c = 0; c < str.Length; c++)
            {
                Interpret(str[c]);
            }
        }

        private void Interpret(char c)
        {
            // The flag, not a null check on fScriptState, decides which path a character takes.
            if (fHasActiveScriptState)
            {
                fScriptState.Interpret(c);
            }
            else
            {
                SearchForNextScriptState(c);
            }
        }

        private void SearchForNextScriptState(char c)
        {
            
        }

        
    }
}
