using System;
using System.Xml;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using DORVINIX;
using DORVINIX.Xml;
using DORVINIX.People;
using DORVINIX.RealEstate;
using DORVINIX.Core;
using DORVINIX.Controls;
using DORVINIX.UI;
using DORVINIX.UI.Types;
using DORVINIX.Finance.Design;
using DORVINIX.Finance.Controls;
using System.ComponentModel;
using Galvevex.Scripting;
using Galvevex.Scripting.Writing;

namespace DORVINIX.Finance
{
    /// <summary>
    /// A group of items that are <see cref="Cost">Costs</see>. CostGroups can have a hierarchical sturcture to give a finer 
    /// lvel of group structuring. To accomplish this, you must specify a parent group, or add a group to an alread existing 
    /// group.
    /// </summary>
    [TypeConverterAttribute(typeof(CostGroupTypeConverter))]
    public class CostGroup : ObjectGroup<Cost>, IBaseObject, IScriptItem, IUIObject
    {
        /// <summary>
        /// Initializes a <see cref="CostGroup"/> based off of a <see cref="ScriptSection"/> that describes the CostGroup in
        /// script format.
        /// </summary>
        /// <param name="section">The section that describes this CostGroup.</param>
        /// <param name="parent">The possible parent that the CostGroup could have.</param>
        /// <returns>The CostGroup that the ScriptSection described.</returns>
        public static CostGroup Parse(ScriptSection section, params CostGroup[] parent)
        {
            // Analyze(true) is called before Sections and Items are read, so nested sections and
            // items are in place before the switches below.
            section.Analyze(true);
            // A root group is built first; when a parent is passed, only the first element is used
            // and the root instance is replaced.
            CostGroup c = new CostGroup(section.Identifier, null);
            if (parent.Length > 0)
                c = new CostGroup(section.Identifier, parent[0]);
            foreach (ScriptSection ss in section.Sections)
            {
                switch (ss.Identifier)
                {
                    case "Groups":
                        foreach (ScriptSection sg in ss.Sections)
                        {
                            // The child is parsed with this group as its parent, and Add then sets
                            // Parent and raises GroupAdded.
                            c.Add(CostGroup.Parse(sg, new CostGroup[] { c }));
                        }
                        break;
                    case "Costs":
                        foreach (ScriptSection sc in ss.Sections)
                        {
                            // Costs are given this group as parent during parsing, and Add sets
                            // the parent again.
                            c.Add(Cost.Parse(sc, new CostGroup[] { c }));
                        }
                        break;
                }
            }
            foreach (ScriptItem si in section.Items)
            {
                switch (si.Identifier)
                {
                    case "DateCreated":
                        // DateTime.Parse uses the current culture, so a date written with
                        // ToShortDateString on one culture may fail to parse on another.
                        c.DateCreated = DateTime.Parse(si.Data);
                        break;
                    case "Description":
                        c.Description = si.Data;
                        break;
                }
            }

            return c;
        }

        private EventHandler evGroupAdded;
        private EventHandler evGroupRemoved;
        private EventHandler evCostAdded;
        private EventHandler evCostRemoved;

        private CostGroup fParent;
        private List<CostGroup> fCostGroups;
        private DateTime fDateCreated;
        private string fDescription;

        #region Events

        /// <summary>
        /// Occurs when the <see cref="CostGroup"/> has added a <see cref="CostGroup"/> to its collection of groups.
        /// </summary>
        public event EventHandler GroupAdded
        {
            add
            {
                evGroupAdded += value;
            }
            remove
            {
                evGroupAdded -= value;
            }
        }

        /// <summary>
        /// Occurs when the <see cref="CostGroup"/> has removed a <see cref="CostGroup"/> from its collection of groups.
        /// </summary>
        public event EventHandler GroupRemoved
        {
            add
            {
                evGroupRemoved += value;
            }
            remove
            {
                evGroupRemoved -= value;
            }
        }

        /// <summary>
        /// Occurs when the <see cref="CostGroup"/> has added a <see cref="Cost"/> to its collection of Costs.
        /// </summary>
        public event EventHandler CostAdded
        {
            add
            {
                evCostAdded += value;
            }
            remove
            {
                evCostAdded -= value;
            }
        }

        /// <summary>
        /// Occurs when the <see cref="CostGroup"/> has removed a <see cref="Cost"/> from its collection of Costs.
        /// </summary>
        public event EventHandler CostRemoved
        {
            add
            {
                evCostRemoved += value;
            }
            remove
            {
                evCostRemoved -= value;
            }
        }

        #endregion

        /// <summary>
        /// A null parent marks a top-level group. The description starts empty and the creation
        /// date starts at today at midnight.
        /// </summary>
        public CostGroup(string name, CostGroup parent)
            : base(name)
        {
            fParent = parent;
            fCostGroups = new List<CostGroup>();
            fDescription = string.Empty;
            fDateCreated = DateTime.Today;
        }

        /// <summary>
        /// Returns the hash code of the CostGroup.
        /// </summary>
        /// <returns>
        /// hash code of this CostGroup
        /// </returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns the string representation of the CostGroup instance
        /// </summary>
        /// <returns>
        /// string representation of this CostGroup
        /// </returns>
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// The Parent CostGroup of this CostGroup.
        /// </summary>
        [Category("Organization"), Description("The CostGroup that is the parent of the CostGroup.")]
        public CostGroup Parent
        {
            get { return fParent; }
            internal set { fParent = value; }
        }

        /// <summary>
        /// Accesses the collection of CostGroups that are in this CostGroup.
        /// </summary>
        [Category("Organization"), Description("The collection of CostGroups that are children of the CostGroup.")]
        public ReadOnlyCollection<CostGroup> CostGroups
        {
            get { return fCostGroups.AsReadOnly(); }
        }

        /// <summary>
        /// The date that the CostGroup was created.
        /// </summary>
        [Category("General"), Description("The date that the CostGroup was created in DORVINIX."), ReadOnly(true)]
        public DateTime DateCreated
        {
            get { return fDateCreated; }
            set { fDateCreated = value; }
        }

        /// <summary>
        /// A description of this CostGroup.
        /// </summary>
        [Category("General"), Description("A description of the CostGroup.")]
        public string Description
        {
            get { return fDescription; }
            set { fDescription = value; }
        }

        /// <summary>
        /// Calculates the number of CostGroups that have one of the CostGroups in their collection 
        /// of CostGroups, that have one of the CostGroups in their collection in their collection,
        /// and so on.
        /// </summary>
        [Category("Organization"), Description("The number of children CostGroups of the CostGroup."), DisplayName("Children CostGroups")]
        public int GroupCount
        {
            // Counts every descendant group. For a group holding two children, one of which holds
            // three groups, the count is 2 + 3 = 5.
            get
            {
                int i = 0;
                foreach (CostGroup c in fCostGroups)
                {
                    i += c.GroupCount;
                }
                return i + fCostGroups.Count;
            }
        }

        /// <summary>
        /// Calculates the number of Costs that are in this CostGroup, or one of the CostGroups of this
        /// CostGroup, or one of the CostGroups of which any CostGroup in this CostGroup's collection of
        /// CostGroups is.
        /// </summary>
        [Category("Organization"), Description("The number of children Costs of the CostGroup."), DisplayName("Children Costs")]
        public int CostCount
        {
            // Counts costs in this group plus costs in all nested groups. Costs held in groups of
            // the sibling tree are not included.
            get
            {
                int i = 0;
                foreach (CostGroup c in fCostGroups)
                {
                    i += c.CostCount;
                }
                return i + this.Count;
            }
        }

        #region Internal Methods

        /// <summary>
        /// The cost's Parent is set after it joins the collection, and CostAdded is raised with the
        /// cost as sender.
        /// </summary>
        internal void Add(Cost c)
        {
            base.Add(c);
            c.Parent = this;
            if (evCostAdded != null)
                evCostAdded(c, EventArgs.Empty);
        }

        /// <summary>
        /// The cost's Parent is left as it was. CostRemoved is raised even if the cost was not in
        /// the group.
        /// </summary>
        internal void Remove(Cost c)
        {
            base.Remove(c);
            if (evCostRemoved != null)
                evCostRemoved(c, EventArgs.Empty);
        }

        /// <summary>
        /// Places the inputted CostGroup in the collection of CostGroup's of this CostGroup.
        /// </summary>
        /// <param name="group"></param>
        internal void Add(CostGroup group)
        {
            // Duplicates are not checked, so adding the same group twice lists it twice and
            // doubles its share in GetTotal and in the counts.
            fCostGroups.Add(group);
            group.Parent = this;
            if (evGroupAdded != null)
                evGroupAdded(group, EventArgs.Empty);
        }

        /// <summary>
        /// Removes the inputted CostGroup from the collection of CostGroup's of this CostGroup.
        /// </summary>
        /// <param name="group"></param>
        internal void Remove(CostGroup group)
        {
            // GroupRemoved is raised even when the group was not present, and the removed group's
            // Parent is not cleared.
            fCostGroups.Remove(group);
            if (evGroupRemoved != null)
                evGroupRemoved(group, EventArgs.Empty);
        }

        #endregion

        /// <summary>
        /// Gets the total sum of the Costs that are in this CostGroup, or in one of the CostGroups
        /// of this CostGroup or in one of the CostGroups of which any CostGroup in this CostGroup's
        /// collection of CostGroups is.
        /// </summary>
        /// <returns>
        /// MoneyAmount that contains the total sum of the Costs in this CostGroup, et cetera.
        /// </returns>
        public MoneyAmount GetTotal()
        {
            // Recursive sum. An empty tree yields a zero amount, and the total includes nested
            // groups of any depth.
            MoneyAmount ma = new MoneyAmount(0);

            foreach (Cost c in this)
                ma += c.Amount;

            foreach (CostGroup cl in fCostGroups)
                ma += cl.GetTotal();

            return ma;
        }

        /// <summary>
        /// Makes a deep copy with no parent. The copy's creation date is the moment of copying, not
        /// the source's date.
        /// </summary>
        internal CostGroup Copy()
        {
            CostGroup cg = new CostGroup(this.Name, null);
            cg.Description = this.Description;
            cg.DateCreated = DateTime.Now;

            foreach (CostGroup c in this.CostGroups)
                cg.Add(c.Copy());

            foreach (Cost c in this)
                cg.Add(c.Copy());

            return cg;
        }

        /// <summary>
        /// The Groups and Costs sections are written only when they are non-empty, which matches
        /// what Parse expects. DateCreated is always written.
        /// </summary>
        public FileScriptSection GetScriptRepresentation()
        {
            FileScriptSection section = new FileScriptSection(this.Name);

            if (fCostGroups.Count > 0)
            {
                FileScriptSection s = new FileScriptSection("Groups");

                foreach (CostGroup cg in fCostGroups)
                {
                    s.Sections.Add(cg.GetScriptRepresentation());
                }

                section.Sections.Add(s);
            }

            if (this.Count > 0)
            {
                FileScriptSection s = new FileScriptSection("Costs");

                foreach (Cost c in this)
                {
                    s.Sections.Add(c.GetScriptRepresentation());
                }

                section.Sections.Add(s);
            }

            // The Description item is written only when it is non-empty, so on parse a missing
            // item leaves the constructor's empty string.
            if (fDescription.Length > 0)
            {
                section.Items.Add(new FileScriptItem("Description", this.Description));
            }
            section.Items.Add(new FileScriptItem("DateCreated", fDateCreated.ToShortDateString()));


            return section;
        }

        #region IUIObject Members

        public UITypeBase GetUIType(DORVINIX.UI.Clipboard storage)
        {
            return new CostGroupUIType(storage);
        }

        #endregion

        #region XmlI/O

        /// <summary>
        /// The reader is positioned inside this group's element. Reading stops at the first
        /// CostGroup end tag, and nested groups consume their own end tags through recursion.
        /// </summary>
        internal void LoadXml(XmlReader reader)
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name.Equals("CostGroup"))
                    {
                        CostGroup c = new CostGroup(reader.GetAttribute("Name"), this);
                        c.DateCreated = DateTime.Parse(reader.GetAttribute("DateCreated"));
                        c.Description = reader.GetAttribute("Description");
                        // An empty element has no end tag, so recursing into it would consume the
                        // rest of this group's content.
                        if (!reader.IsEmptyElement)
                            c.LoadXml(reader);
                        // The child is added only after its subtree has loaded, so GroupAdded
                        // fires for a group that is already populated.
                        this.Add(c);
                    }
                    else if (reader.Name.Equals("Cost"))
                    {
                        Cost c = new Cost(reader.GetAttribute("Name"),this);
                        c.Amount = MoneyAmount.Parse(reader.GetAttribute("Value"));
                        c.DateCreated = DateTime.Parse(reader.GetAttribute("DateCreated"));
                        c.Description = reader.GetAttribute("Description");
                        this.Add(c);
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement)
                {
                    if (reader.Name.Equals("CostGroup"))
                        return;
                }
            }
        }

        /// <summary>
        /// Child groups are appended before costs, so in the XML the costs follow all of the nested
        /// groups.
        /// </summary>
        internal void ConfigureXmlElement(XmlDocument doc, XmlElement parentElement)
        {
            XmlElement group = doc.CreateElement("CostGroup");

            XmlUtil.AddAttribute(doc, group, "Name", this.Name);
            XmlUtil.AddAttribute(doc, group, "DateCreated", this.DateCreated.ToShortDateString());
            XmlUtil.AddAttribute(doc, group, "Description", this.Description);
            
            parentElement.AppendChild(group);
            foreach (CostGroup cg in fCostGroups)
            {
                cg.ConfigureXmlElement(doc, group);
            }
            foreach (Cost c in this)
            {
                XmlElement cost = doc.CreateElement("Cost");
                XmlUtil.AddAttribute(doc, cost, "Name", c.Name);
                XmlUtil.AddAttribute(doc, cost, "Value", c.Amount.ToString(false, false));
                XmlUtil.AddAttribute(doc, cost, "DateCreated", c.DateCreated.ToShortDateString());
                XmlUtil.AddAttribute(doc, cost, "Description", c.Description);

                group.AppendChild(cost);
            }
        }

        #endregion

        internal void ClearAll()
        {
            base.Clear();
            fCostGroups.Clear();
        }

        #region Searching

        /// <summary>
        /// The search text is compared against lower-cased names and descriptions, so the caller
        /// must pass it already lower-cased. A group whose name matches is not added again for its
        /// description.
        /// </summary>
        internal void SearchFor(string search, List<object> list, bool costs, bool groups, bool searchNames, bool searchDescriptions)
        {
            bool nameMatched = false;
            if (groups)
            {
                if (searchNames)
                {
                    if (this.Name.ToLower().Contains(search))
                    {
                        list.Add(this);
                        nameMatched = true;
                    }
                }
                if (!nameMatched)
                {
                    if (searchDescriptions)
                    {
                        if (this.Description.ToLower().Contains(search))
                            list.Add(this);
                    }
                }
            }

            if (costs)
            {
                foreach (Cost c in this)
                {
                    // A cost whose name matches is added once and its description is not checked.
                    if (searchNames && c.Name.ToLower().Contains(search))
                    {
                        list.Add(c);
                    }
                    else if (searchDescriptions && c.Description.ToLower().Contains(search))
                    {
                        list.Add(c);
                    }
                }
            }

            foreach (CostGroup g in fCostGroups)
            {
                g.SearchFor(search, list, costs, groups, searchNames, searchDescriptions);
            }
        }

        #endregion
    }
}
