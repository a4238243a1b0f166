/*
 * Abstract Queue whose Enqueue accepts only objects that are instances of the Type given at
 * construction, throwing for anything else.
 */
using System;
using System.Collections;

namespace Galvevex.Collections
{
    public abstract class SpecificTypeQueue : Queue
    {
        private Type fType;

        public SpecificTypeQueue(Type t)
        {
            fType = t;
        }

        public new void Enqueue(object o)
        {
            // IsInstanceOfType also accepts subclasses and implementations of fType.
            if (fType.IsInstanceOfType(o))
                base.Enqueue(o);
            else
                throw new System.Exception(string.Format("Attempting to add and invalid object to a SpecificTypeQueue (object type: {0}, queue type: {1}", o.GetType(), fType));
        }
    }
}
