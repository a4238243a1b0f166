using System;
using System.Collections.Generic;

using DORVINIX.Documents;
using DORVINIX.Notes;
using DORVINIX.People;
using DORVINIX.RealEstate;
using DORVINIX.Tasks;

namespace DORVINIX.Core
{
    /// <summary>
    /// The column managers of one profile, one per item type shown in a grid, so that every grid
    /// of a type shares its column choices.
    /// </summary>
    public class DataColumnManagers
    {
        private Dictionary<Type, object> fColumnManagers;

        public DataColumnManagers()
        {
            fColumnManagers = new Dictionary<Type, object>();
            fColumnManagers.Add(typeof(Document), new DocumentColumnManager());
            fColumnManagers.Add(typeof(Note), new NoteColumnManager());
            fColumnManagers.Add(typeof(Comp), new CompColumnManager());
            fColumnManagers.Add(typeof(Contact), new ContactColumnManager());
            fColumnManagers.Add(typeof(Task), new TaskColumnManager());
            fColumnManagers.Add(typeof(Property), new PropertyColumnManager());
        }

        /// <summary>
        /// The ColumnManager&lt;T&gt; of the item type T given; the caller casts it. A type with no
        /// manager throws.
        /// </summary>
        public object GetColumnManager(Type itemType)
        {
            return fColumnManagers[itemType];
        }
    }
}
