/*
 * Selection criteria that accept every item, so filtering keeps everything.
 */
namespace DORVINIX.Core
{
	public class AutomaticSelectionCriteria<T> : IObjectSelectionCriteria<T>
	{

		public bool SatisfiedBy(T item)
		{
			return true;
		}

	}
}
