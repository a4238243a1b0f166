/*
 * SortedList subclass that records a Type at construction; no shown member checks entries against
 * it.
 */
using System;

namespace Galvevex.Collections
{
    public class SpecificTypeSortedList : System.Collections.SortedList
    {
        private Type fType;
        
        public SpecificTypeSortedList(Type type)
        {
            fType = type;
        }
    }
}
