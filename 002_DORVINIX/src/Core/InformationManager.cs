using System;
using System.Collections.Generic;
using System.Xml;

using Galvevex.Scripting.Writing;

using DORVINIX.Xml;

namespace DORVINIX.Core
{
    /// <summary>
    /// Holds the information groups of one object, in the order they were added, and tells its
    /// group listeners when a group comes or goes. Subclasses add the object's own groups and
    /// fields, whose ValueChanged handlers write each change back into the object.
    /// </summary>
    public class InformationManager
    {
        /// <summary>
        /// Element names of the saved groups and fields. They are fixed, and the names of the
        /// groups and fields go in attributes, because the loaders switch on element names such as
        /// "Contact", "Property" and "Task", which can also be group names.
        /// </summary>
        private const string GroupElementName = "InformationGroup";
        private const string FieldElementName = "InformationField";
        private const string NameAttributeName = "Name";
        private const string ValueAttributeName = "Value";

        private Dictionary<string, InformationGroup> fGroups;
        private List<IGroupListener> fGroupListeners;

        /// <summary>
        /// Raised after any field of any group of this manager changes value, with the field as
        /// the sender.
        /// </summary>
        public event EventHandler FieldValueChanged;

        public InformationManager()
        {
            fGroups = new Dictionary<string, InformationGroup>();
            fGroupListeners = new List<IGroupListener>();
        }

        /// <summary>
        /// The groups by name. Values enumerates them in the order they were added.
        /// </summary>
        public Dictionary<string, InformationGroup> Groups
        {
            get { return fGroups; }
        }

        /// <summary>
        /// Adds the group, makes this manager the owner of the group and of its fields, and tells
        /// the group listeners. A second group with a name already held throws.
        /// </summary>
        public void Add(InformationGroup group)
        {
            fGroups.Add(group.Name, group);
            group.InformationManager = this;
            foreach (IGroupListener listener in fGroupListeners)
                listener.Add(group);
        }

        /// <summary>
        /// Removes the group together with its fields and tells the group listeners. A group this
        /// manager does not hold, such as one removed before, is ignored.
        /// </summary>
        public void Remove(InformationGroup group)
        {
            InformationGroup held;
            if (!fGroups.TryGetValue(group.Name, out held) || held != group)
                return;

            // A dictionary that has only been added to enumerates in insertion order, but the
            // next Add would fill the hole a removal leaves. The groups that stay are therefore
            // copied, in order, into a new dictionary.
            Dictionary<string, InformationGroup> remaining = new Dictionary<string, InformationGroup>();
            foreach (KeyValuePair<string, InformationGroup> pair in fGroups)
            {
                if (pair.Value != group)
                    remaining.Add(pair.Key, pair.Value);
            }
            fGroups = remaining;
            foreach (IGroupListener listener in fGroupListeners)
                listener.Remove(group);
        }

        /// <summary>
        /// Removes the field from whichever group holds it; a field no group holds is ignored.
        /// </summary>
        public void Remove(InformationField field)
        {
            foreach (InformationGroup group in fGroups.Values)
            {
                if (group.Remove(field))
                    return;
            }
        }

        /// <summary>
        /// A listener already registered is not added again.
        /// </summary>
        public void AddGroupListener(IGroupListener listener)
        {
            if (!fGroupListeners.Contains(listener))
                fGroupListeners.Add(listener);
        }

        /// <summary>
        /// The first field with the given name, searching the groups in order, or null when no
        /// group has one.
        /// </summary>
        public InformationField GetField(string fieldName)
        {
            foreach (InformationGroup group in fGroups.Values)
            {
                InformationField field = group[fieldName];
                if (field != null)
                    return field;
            }
            return null;
        }

        /// <summary>
        /// One section per group, named after the group, with one item per field holding its text
        /// value.
        /// </summary>
        public FileScriptSection GetScriptRepresentation()
        {
            FileScriptSection section = new FileScriptSection("Information");
            foreach (InformationGroup group in fGroups.Values)
            {
                FileScriptSection groupSection = new FileScriptSection(group.Name);
                foreach (InformationField field in group.InformationFields)
                    groupSection.Items.Add(new FileScriptItem(field.Name, field.StringValue));
                section.Sections.Add(groupSection);
            }
            return section;
        }

        /// <summary>
        /// Writes every group, user-added ones included, as a child element of the given element,
        /// and every field as a child of its group, with names and text values in attributes only:
        /// the property loader reads any text node as a list of task indexes.
        /// </summary>
        public void ConfigureXmlElement(XmlDocument doc, XmlElement element)
        {
            foreach (InformationGroup group in fGroups.Values)
            {
                XmlElement groupElement = doc.CreateElement(GroupElementName);
                XmlUtil.AddAttribute(doc, groupElement, NameAttributeName, group.Name);
                foreach (InformationField field in group.InformationFields)
                {
                    XmlElement fieldElement = doc.CreateElement(FieldElementName);
                    XmlUtil.AddAttribute(doc, fieldElement, NameAttributeName, field.Name);
                    XmlUtil.AddAttribute(doc, fieldElement, ValueAttributeName, field.StringValue);
                    groupElement.AppendChild(fieldElement);
                }
                element.AppendChild(groupElement);
            }
        }

        /// <summary>
        /// Reads what ConfigureXmlElement wrote. The reader stands on the start tag of the element
        /// named elementName and is left on its end tag, so the caller's next Read moves past the
        /// element. A field this manager already has gets the text through StringValue, which
        /// writes it into the owning object; an unknown group is added, and an unknown field is
        /// made by LoadXmlField.
        /// </summary>
        public void LoadXml(XmlReader reader, string elementName)
        {
            if (reader.IsEmptyElement)
                return;

            int depth = reader.Depth;
            InformationGroup group = null;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == GroupElementName)
                    {
                        string groupName = reader.GetAttribute(NameAttributeName);
                        if (fGroups.ContainsKey(groupName))
                        {
                            group = fGroups[groupName];
                        }
                        else
                        {
                            group = new InformationGroup(groupName);
                            Add(group);
                        }
                    }
                    else if (reader.Name == FieldElementName && group != null)
                    {
                        string name = reader.GetAttribute(NameAttributeName);
                        string value = reader.GetAttribute(ValueAttributeName);
                        InformationField field = group[name];
                        if (field != null)
                            field.StringValue = value;
                        else
                            group.Add(LoadXmlField(group, name, value));
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement && reader.Depth == depth && reader.Name == elementName)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Makes a field read from XML that the manager does not have yet; by default a plain
        /// field holding the text.
        /// </summary>
        protected virtual InformationField LoadXmlField(InformationGroup parent, string name, string value)
        {
            return new InformationField(parent.Name, name, value);
        }

        internal void OnFieldValueChanged(InformationField field)
        {
            if (FieldValueChanged != null)
                FieldValueChanged(field, EventArgs.Empty);
        }
    }
}
