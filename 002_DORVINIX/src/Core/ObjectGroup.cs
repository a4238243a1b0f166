using System;
using System.Collections.Generic;

namespace DORVINIX.Core
{
    /// <summary>
    /// Classifies a list of objects into a group and encapsulates data about the group of items in addition to the items.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ObjectGroup<T> : List<T>, IListItem
    {
        public event EventHandler NameChanged;

        private string fName;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ObjectGroup&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public ObjectGroup(string name)
            : base()
        {
            fName = name;
        }

        /// <summary>
        /// Gets or sets the name of the <see cref="T:DORVINIX.Core.ObjectGroup`1"/>.
        /// </summary>
        /// <value>The name.</value>
        [System.ComponentModel.Category("General")]
        [System.ComponentModel.Description("The name of the item.")]
        public string Name
        {
            get { return fName; }
            // NameChanged fires on every assignment, even when the new name equals the old one.
            set { 
                fName = value;
                if (NameChanged != null)
                    NameChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Finds the items from criteria.
        /// </summary>
        /// <param name="crit">The crit.</param>
        /// <returns></returns>
        public List<T> FindItemsFromCriteria(IObjectSelectionCriteria<T> crit)
        {
            List<T> sel = new List<T>();
            foreach (T item in this) {
                if (crit.SatisfiedBy(item))
                    sel.Add(item);
            }
            return sel;
        }

        #region IListItem Members

        /// <summary>
        /// Gets the items as strings for display in a list.
        /// </summary>
        /// <returns></returns>
        public string[] GetListRowStrings()
        {
            return new string[] { fName };
        }

        #endregion
    }
}
