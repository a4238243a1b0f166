using System.Collections.Generic;

using DORVINIX.UI;

namespace DORVINIX.Core
{
    /// <summary>
    /// A named, ordered set of information fields, shown as one tab of the information panel. The
    /// fields keep the order they were added in, which is the row order of the tab.
    /// </summary>
    public class InformationGroup : IUIObject
    {
        private InformationManager fInformationManager;
        private List<InformationField> fInformationFields;
        private string fName;
        private bool fReadOnly;

        public InformationGroup(string name)
        {
            fName = name;
            fInformationFields = new List<InformationField>();
            fReadOnly = false;
        }

        public string Name
        {
            get { return fName; }
        }

        /// <summary>
        /// A read-only group keeps its field names and rows as they are in the information panel;
        /// the values stay editable. Groups are editable unless set otherwise.
        /// </summary>
        public bool ReadOnly
        {
            get { return fReadOnly; }
            set { fReadOnly = value; }
        }

        /// <summary>
        /// The manager this group was added to, or null for a group never added to one. A group
        /// that has been removed still names its manager, whose Remove then ignores it.
        /// </summary>
        public InformationManager InformationManager
        {
            get { return fInformationManager; }
            internal set
            {
                fInformationManager = value;
                foreach (InformationField field in fInformationFields)
                    field.InformationManager = value;
            }
        }

        public IEnumerable<InformationField> InformationFields
        {
            get { return fInformationFields; }
        }

        /// <summary>
        /// The first field with the given name, or null when the group has none.
        /// </summary>
        public InformationField this[string name]
        {
            get
            {
                foreach (InformationField field in fInformationFields)
                {
                    if (field.Name == name)
                        return field;
                }
                return null;
            }
        }

        public void Add(InformationField field)
        {
            fInformationFields.Add(field);
            field.InformationManager = fInformationManager;
        }

        /// <summary>
        /// Adds a plain field of this group.
        /// </summary>
        public void Add(string name, object value)
        {
            Add(new InformationField(fName, name, value));
        }

        /// <summary>
        /// Returns true when the field was in this group.
        /// </summary>
        internal bool Remove(InformationField field)
        {
            return fInformationFields.Remove(field);
        }

        #region IUIObject Members

        public UITypeBase GetUIType(DORVINIX.UI.Clipboard storage)
        {
            return new DORVINIX.UI.Types.InformationGroupUIType(storage);
        }

        #endregion
    }
}
