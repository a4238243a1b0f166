/*
 * ObjectCollection restricted to strings, with a string-typed read indexer.
 */
namespace Galvevex
{
	public class StringCollection : ObjectCollection 
	{
		public StringCollection() : base(typeof(string))
		{}
		
		public string this[int x] 
		{
			get 
			{
				return (string)base[x];
			}
		}
	}
}
