using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DORVINIX.Core
{
	/// <summary>
	/// A list-like object which categorizes items by their assigned, unqiue profile index.
	/// Provides access to its contained items through either index-key or item-specific lookup.
	/// </summary>
	public class ProfileList<T> where T : IProfileObject
	{
	    public event EventHandler ItemAdded;
		
	    private Dictionary<int, T> fItems;

		public ProfileList()
		{
		    fItems = new Dictionary<int, T>();
		}
		
		public ReadOnlyCollection<T> Items
		{
		    get
            {
                // Returns a snapshot copy, so later adds and removes do not show in it; the order
                // is dictionary enumeration order, not profile index order.
                List<T> list = new List<T>();
                foreach (T item in fItems.Values)
                   list.Add(item);
                return list.AsReadOnly();
            }
		}
		
		/// <summary>
		/// Gets the item identified by the specified profile index.  If the item does not
		/// exist an exception is thrown.
		/// </summary>
		/// <param name="profileIndex">The profile index to lookup.</param>
        public T this[int profileIndex]
        {
            get
            { 
                // Throws KeyNotFoundException when no item holds this profile index.
                return fItems[profileIndex]; 
            }
        }
		
		public void Add(T item)
		{
		    Add(item.ProfileIndex, item);
		}
		
		public void Add(int profileIndex, T item)
		{
		    // A duplicate index throws before anything is stored or announced. The key need not
		    // equal item.ProfileIndex, but Remove(T) looks items up by ProfileIndex.
		    if (fItems.ContainsKey(profileIndex))
		      throw new ArgumentException("Profile index '" + profileIndex + "' is already used");
		    
		    fItems.Add(profileIndex, item);
		    // Raised only after a successful insert, with the added item as sender.
		    if (ItemAdded != null)
		      ItemAdded(item, EventArgs.Empty);
		}
		
		/// <summary>
		/// Remove the item identified by the specified profile index.
		/// </summary>
		public void Remove(int key)
		{
		    // Removing an absent key does nothing.
		    fItems.Remove(key);
		}
		
		/// <summary>
		/// Remove the item from the list, where possible.
		/// </summary>
		public void Remove(T item)
		{
		    fItems.Remove(item.ProfileIndex);
		}
	}
}
