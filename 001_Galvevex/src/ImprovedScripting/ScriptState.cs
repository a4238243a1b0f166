/*
 * Base for character-driven parse states: Interpret passes each accepted character to
 * AccumulateChar and, on the first rejected one, raises Ended without accumulating it.
 */
using System;

namespace Galvevex.ImprovedScripting
{
    public abstract class ScriptState
    {
        public void Interpret(char c)
        {
            if (IsValidNextChar(c))
            {
                AccumulateChar(c);
            }
            else
            {
                End();
            }
        }

        protected abstract bool IsValidNextChar(char c);

        protected abstract void AccumulateChar(char c);

        /// <summary>
        /// Being private, this event can only be subscribed to from inside ScriptState.
        /// </summary>
        private event EventHandler Ended;

        protected void End()
        {
            if (Ended != null)
                Ended(this, new EventArgs());
        }
    }
}
