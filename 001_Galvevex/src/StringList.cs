/*
 * List of strings with shared static format settings. Parse splits text on the separator after
 * stripping the open and close strings, and CreateStringRepresentation joins strings with the same
 * settings. Because the settings are static, changing one affects every Parse and ToString call.
 */
using System;
using System.Collections.Generic;

namespace Galvevex
{
	public class StringList : List<string>
	{
		/// <summary>
		/// Empty input or spaces only give an empty list. With the default settings " a, b,c" gives
		/// "a","b","c". Leading spaces are dropped but trailing spaces stay. The pointer moves past
		/// the whole of each separator.
		/// </summary>
		public static StringList Parse(string s) 
		{			
			StringList list = new StringList();

			// Trim removes only spaces, so a string of tabs is not treated as empty.
			if( s.Trim(' ').Length == 0 ) 
			{
				return list;
			}
			
			string tmp = string.Empty;

			while( s.Substring(0, 1).Equals(" ") ) 
			{
				s = s.Substring(1);
			}

			// The opening string is cut by length without checking that it is present. Example
			// with ( and ): (a,b) becomes a,b), the loop takes a, and the last piece b) loses ) to
			// give b.
			s = s.Substring( fOpenString.Length );

			while( String.Contains(s, fSeparatorString) ) 
			{
				while( s.Substring(0, 1).Equals(" ") ) 
				{
					s = s.Substring(1);
				}

				tmp = s.Substring(0,s.IndexOf( fSeparatorString ));
				list.Add( tmp );
				s = s.Substring(s.IndexOf( fSeparatorString ) + fSeparatorString.Length);
			}			

			tmp = s.Substring(0, s.Length - fCloseString.Length);
			list.Add( tmp );
			
			return list;
		}

		private static string fOpenString		= string.Empty;
		private static string fCloseString	= string.Empty;
		private static string fSeparatorString= ",";

		public static string CreateStringRepresentation(IEnumerable<string> data)
		{
			return String.CreateVector( data, fOpenString, fCloseString, fSeparatorString );
		}

		public static string OpenString 
		{
			get 
			{ 
				return fOpenString; 
			}
			set 
			{ 
				fOpenString = value; 
			} 
		}
		
		public static string CloseString 
		{
			get 
			{ 
				return fCloseString; 
			}
			set 
			{ 
				fCloseString = value; 
			} 
		}

		public static string SeparatorString 
		{
			get 
			{ 
				return fSeparatorString; 
			}
			set 
			{ 
				fSeparatorString = value; 
			}
		}

		public string StringRepresentation 
		{
			get 
			{ 
				return CreateStringRepresentation( this ); 
			}
		}

		public override string ToString()
		{
			return StringRepresentation;
		}
	}
}
