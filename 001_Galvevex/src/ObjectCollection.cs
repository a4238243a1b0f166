/*
 * ArrayList that accepts only instances of a type fixed at construction. The constructor scans
 * that type's interfaces once to decide whether the collection is name-specific. Add throws
 * Galvevex.Exception on null or on a wrong type, and GetNamedObject works only in name-specific
 * mode.
 */
using System;

namespace Galvevex
{
	public class ObjectCollection : System.Collections.ArrayList 
	{
		public ObjectCollection(Type t)
		{
			fType = t;
			fIsNameSpecificCollection = false;

			Type[] interfaceTypes = fType.GetInterfaces();

			for( int i=0; i<interfaceTypes.Length; i++ ) 
			{
				if( NamedType.Equals( interfaceTypes[i] ) ) 
				{
					fIsNameSpecificCollection = true;
				}
			}
		}

		public void Add(object o) 
		{
			if( fType.IsInstanceOfType( o ) ) 
			{
				if( fIsNameSpecificCollection ) 
				{
					if( !NamedType.IsInstanceOfType( o ) ) 
					{
						throw new Galvevex.Exception("Attempting to add an unnamed object to a name-specific Firestorm Collection");
					}
				}

				base.Add( o );			
			}
			else 
			{
				throw new Galvevex.Exception("Attempting to add an invalid object to a Firestorm Collection (object type: " + (o == null ? "null" : o.GetType().ToString()) + ", collection type: " + fType);
			}
		}
		
		internal protected object GetNamedObject(string name) 
		{				
			if( fIsNameSpecificCollection ) 
			{													
				// The cast to INamedObject holds because Add refuses unnamed objects in this mode;
				// the first element whose pName equals name is returned, otherwise null.
				foreach( INamedObject namedObj in this ) 
				{					
					if( namedObj.pName.Equals(name) ) 
					{
						return namedObj;
					}
				}
				
				return null;
			}
			else 
			{
				throw new Galvevex.Exception("Attempting to retrieve a named object from an anonymous Firestorm Collection (collection type: {0})", fType);
			}
		}

		public override string ToString()
		{
			string tmp = base.ToString();
			tmp += "[";
			foreach( object o in this ) 
			{
				tmp += o.ToString() + ",";
			}

			if( tmp.EndsWith(",") ) 
			{
				// Drops the final comma, so elements a and b give the base string followed by
				// [a,b]; an empty collection gives [].
				tmp = tmp.Substring(0, tmp.Length - 1);
			}

			tmp += "]";

			return tmp;
		}

		private Type fType;
		private bool fIsNameSpecificCollection;

		private static Type NamedType = typeof(INamedObject);		
	}
}
