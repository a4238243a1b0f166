using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DORVINIX.Core
{
	/// <summary>
	/// Container that manages a collection of generics.
	/// </summary>
	public class ObjectList<T> : List<T>
	{

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the ObjectList class.
		/// </summary>
		public ObjectList()
		{
			
		}

        #endregion

        #region Events

        /// <summary>
        /// Occurs when a new item is added to the ObjectList.
        /// </summary>
        public event EventHandler ItemAdded;

        #endregion

        #region Add

        /// <summary>
        /// Adds the given Object to the ItemList.
        /// </summary>
        public new void Add(T item)
        {
            // "new" hides List.Add, so Add calls through a List<T> reference, AddRange and Insert
            // do not raise ItemAdded.
            base.Add(item);
            // The sender is the added item, not the list.
            if (ItemAdded != null) { ItemAdded(item, EventArgs.Empty); };
        }

        #endregion

        #region CreateList

        /// <summary>
        /// Creates a new list from the Object stored within and removes those instances
        /// that do not satisfy the given criteria.
        /// </summary>
        public List<T> CreateList(IObjectSelectionCriteria<T> crit)
        {
            // The list itself is left unchanged; FindAll returns a new list holding only the
            // matching items.
            return FindAll(crit.SatisfiedBy);
        }

        #endregion

        #region CreateGroup

        /// <summary>
        /// Creates a new ObjectGroup from the Objects stored within and includes only those instances
        /// that satisfy the given criteria.
        /// </summary>
        public ObjectGroup<T> CreateGroup(string name, IObjectSelectionCriteria<T> criteria)
        {
            ObjectGroup<T> group = new ObjectGroup<T>(name);

            foreach (T item in this)
            {
                if (criteria.SatisfiedBy(item))
                {
                    group.Add(item);
                }
            }

            return group;
        }

		#endregion

	}

}
