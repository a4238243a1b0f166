/*
 * Holds one task's state in plain fields behind properties, together with a group manager and an
 * information manager constructed around this task. Its list row text comes from
 * Program.OptionsManager, and WriteXmlData writes the task as a Task element built partly here and
 * partly by the information manager.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using DORVINIX.Xml;
using DORVINIX.Core;
using DORVINIX.People;

namespace DORVINIX.Tasks
{
    public class Task : IListItem, IGroupItem, INamedItem, IDateCreatedItem, IInformationObject, IProfileObject, IXmlObject
    {
        /// <summary>
        /// Defaults: Normal priority, empty description, creation and end dates both at today's
        /// midnight, not recurring with a one-day interval; Status keeps its enum's zero value and
        /// ProfileIndex starts at 0.
        /// </summary>
        public Task(string name)
        {
            fName               = name;
            fContactList        = new List<Contact>();
            fPriority           = Priority.Normal;
            fDescription        = string.Empty;
            fDateCreated        = DateTime.Today;
            fEndTime            = DateTime.Today;
            fIsRecurring        = false;
            fDaysBetweenRecurrences = 1;
            fGroupManager       = new GroupManager();
            // Built last, so every other field is already set when the manager receives this task.
            fInformationManager = new TaskInformationManager(this);
        }

        public override int GetHashCode()
        {
 	         // Uses the object's default hash, so the hash follows identity, not the task's data.
 	         return base.GetHashCode();
        }

        public override string ToString()
        {
 	         return fName;
        }

        #region GroupItem

        public InformationManager InformationManager
        {
            get { return fInformationManager; }
        }

        #endregion GroupItem

        #region ProfileObject 

        public int ProfileIndex
        {
            get { return fProfileIndex; }
            set { fProfileIndex = value; }
        }

        #endregion ProfileObject

        /// <summary>
        /// Returns the live list, so callers add and remove contacts directly on it.
        /// </summary>
        public List<Contact> ContactList
        {
            get { return fContactList; }
        }

        #region Properties
        public TaskStatus Status
        {
            get { return fStatus; }
            set { fStatus = value; }
        }

        public DateTime DateCreated
        {
            get { return fDateCreated; }
            set { fDateCreated = value; }
        }

        public DateTime EndTime
        {
            get { return fEndTime; }
            set { fEndTime = value; }
        }

        public Priority Priority
        {
            get { return fPriority; }
            set { fPriority = value; }
        }

        public string Name
        {
            get { return fName; }
            set { fName = value; }
        }

        public string Description
        {
            get { return fDescription; }
            set { fDescription = value; }
        }

        public int DaysBetweenRecurrences
        {
            get { return fDaysBetweenRecurrences; }
            // Negative values are ignored and the old interval kept, while 0 is accepted; example:
            // setting -2 after 7 leaves 7.
            set { if(value >= 0) fDaysBetweenRecurrences = value; }
        }

        public bool IsRecurring
        {
            get { return fIsRecurring; }
            set { fIsRecurring = value; }
        }
        #endregion Properties

        #region IListItem Members

        public string[] GetListRowStrings()
        {
            // Row text is built by the options manager, so what the row shows is decided there.
            return Program.OptionsManager.GetTaskData(this);
        }

        #endregion

        #region GroupItem

        public GroupManager GroupManager
        {
            get { return fGroupManager; }
        }

        #endregion GroupItem

        #region IXmlObject Members

        public void WriteXmlData(XmlDocument doc, XmlElement parentElement)
        {
            XmlElement taskElement = doc.CreateElement("Task");

            // bool.ToString writes "True" or "False", and the interval attribute appears only for
            // recurring tasks; example: a non-recurring task with ProfileIndex 2 gets
            // IsRecurring="False" and ProfileIndex="2" but no DaysBetweenRecurrences.
            XmlUtil.AddAttribute(doc, taskElement, "IsRecurring", this.IsRecurring.ToString());
            if (this.IsRecurring) XmlUtil.AddAttribute(doc, taskElement, "DaysBetweenRecurrences", this.DaysBetweenRecurrences.ToString());

            // The information manager adds its own content to the same element before the profile
            // index is written.
            this.InformationManager.ConfigureXmlElement(doc, taskElement);

            // Profile index
            XmlUtil.AddAttribute(doc, taskElement, "ProfileIndex", this.ProfileIndex.ToString());

            parentElement.AppendChild(taskElement);
        }

        #endregion

        /// <summary>
        /// Typed as the task-specific manager but exposed through the InformationManager property
        /// as its base type.
        /// </summary>
        TaskInformationManager  fInformationManager;
        List<Contact>           fContactList;
        GroupManager            fGroupManager;
        DateTime                fDateCreated;
        DateTime                fEndTime;
        TaskStatus              fStatus;
        Priority                fPriority;
        string                  fName;
        string                  fDescription;
        int                     fProfileIndex;
        int                     fDaysBetweenRecurrences;
        bool                    fIsRecurring;
    }
}
