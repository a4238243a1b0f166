/*
 * List of ScriptItems that callers outside the assembly can only read: by position, by identifier
 * or by enumeration, while Add stays internal.
 */
using System;
using System.Collections.Generic;

namespace Galvevex.Scripting
{
    public class ScriptItemCollection : IEnumerable<ScriptItem>
    {
        private List<ScriptItem> fScriptItems;

        public ScriptItemCollection()
        {
            fScriptItems = new List<ScriptItem>();
        }

        /// <summary>
        /// Linear search returning the first item whose Identifier equals the key exactly, or null
        /// when none does; with duplicate identifiers the earlier-added item wins.
        /// </summary>
        public ScriptItem this[string identifier]
        {
            get
            {
                foreach (ScriptItem i in fScriptItems)
                {
                    // Identifier may already be formatted by the manager, so the key must match
                    // the formatted form when FormatItemIdentifiers is on.
                    if (i.Identifier.Equals(identifier))
                        return i;
                }

                return null;
            }
        }

        public ScriptItem this[int index]
        {
            // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException from the list.
            get { return fScriptItems[index]; }
        }

        public int Count
        {
            get { return fScriptItems.Count; }
        }

        internal void Add(ScriptItem item)
        {
            fScriptItems.Add(item);
        }

        #region IEnumerable<ScriptItem> Members

        public IEnumerator<ScriptItem> GetEnumerator()
        {
            return fScriptItems.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return fScriptItems.GetEnumerator();
        }

        #endregion
    }
}
