/*
 * Passes typeof(SequenceObject) to its base SpecificTypeArrayList and adds an indexer that casts
 * each item back to SequenceObject.
 */
using Galvevex.Collections;

namespace Galvevex
{
	public class SequenceObjectCollection : SpecificTypeArrayList
	{
		public SequenceObjectCollection() : base(typeof(SequenceObject))
		{}

		public SequenceObject this[int x] 
		{
			get 
			{
				return (SequenceObject)base[x];
			}
		}
	}
}
