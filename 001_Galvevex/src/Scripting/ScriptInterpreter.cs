/*
 * Abstract base whose subclasses each process a parsed ScriptData.
 */
namespace Galvevex.Scripting
{
    public abstract class ScriptInterpreter
    {
        public abstract void Interpret(ScriptData sd);
    }
}
