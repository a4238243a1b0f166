/*
 * ArrayList that stores an object through its own Add only when it is an instance of the Type
 * given at construction, and throws otherwise.
 */
using System;
using System.Collections;

namespace Galvevex.Collections
{
	public class SpecificTypeArrayList:ArrayList
	{
		protected Type fType;

		public SpecificTypeArrayList(Type t){
            fType = t;
		}

		public new void Add(object o)
		{
            // IsInstanceOfType is false for null, so a null object also takes the throwing branch.
            if (fType.IsInstanceOfType(o))
                base.Add(o);
            else
                throw new Exception(string.Format("Attempting to add an invalid object to a Firestorm Collection (object type: {0}, collection type: {1}", o == null ? "null" : o.GetType().ToString(), fType));
		}
	}
}
