using System;
using System.Collections.Generic;

using DORVINIX.Core;
using DORVINIX.People;
using DORVINIX.RealEstate;

namespace DORVINIX.Notes
{
	/// <summary>
	/// Container of general note data.  A Note object is intended to contain meeting, conversational,
	/// agenda, and other general note data.  A Note may optionally be associated with one or more
	/// Property objects and/or one or more Contact objects -- allowing for the meeting to be linked
	/// with the associated/discussed properties and the attending users/contacts.
	/// </summary>
	public class Note : IListItem, IGroupItem, IPrintableItem, IDateCreatedItem, IDescriptionItem, IInformationObject
	{
		private InformationManager fInformationManager;
	    
	    private GroupManager fGroupManager;
	    
		private List<Property> fProperties;
		
		private List<Contact> fContacts;
		
		/// <summary>
		/// Not set by the constructor, so it stays DateTime.MinValue until DateCreated is assigned,
		/// and GetPrintData prints that date.
		/// </summary>
		private DateTime fDateCreated;
		
		private string fName;
		
		private string fDescription;
		
		public Note( string name )
		{
			fName = name;
			fProperties = new List<Property>();
			fContacts = new List<Contact>();
			fGroupManager = new GroupManager();
			
			// Starts empty rather than null, so print data holds a string unless Description is
			// later set to null.
			fDescription = string.Empty;
			
			fInformationManager = new InformationManager();
		}

		public IEnumerable<Property> Properties 
		{ 
			get 
			{
			    // Yields straight from the live list. Calling AddProperty or RemoveProperty while
			    // enumerating throws InvalidOperationException on the next step.
			    foreach (Property p in fProperties)
				   yield return p;
			}
		}
		
		public IEnumerable<Contact> Contacts
		{ 
			get
			{
			    foreach (Contact c in fContacts)
				   yield return c;
		    }
		}
		
		
		public DateTime DateCreated 
		{ 
			get{ return fDateCreated; }
			set{ fDateCreated = value; }
		}

		public string Name 
		{ 
			get{ return fName; } 
		}
		
		public string Description
		{
			get{ return fDescription; }
			set{ fDescription = value; }
		}

		
		/// <summary>
		/// Adds the specified property to the Note's property list.
		/// </summary>
		public void AddProperty(Property p)
		{
			// Duplicates are not checked; the same property can be added twice.
			fProperties.Add(p);
		}
		
		/// <summary>
		/// Removes the specified property from the Notes property list.
		/// </summary>
		public void RemoveProperty(Property p)
		{
			// Removes only the first match; an absent property is ignored.
			fProperties.Remove(p);
		}
		
		/// <summary>
		/// Adds the specified contact to the Notes contact list.
		/// </summary>
		public void AddContact(Contact c)
		{
			fContacts.Add(c);
		}

		/// <summary>
		/// Removes the specified contact from the Notes contact list.
		/// </summary>
		public void RemoveContact(Contact c)
		{
			fContacts.Remove(c);
		}
		
		/// <summary>
        /// Gets the manager of the groups which this note is
        /// associated with.
        /// </summary>
        public GroupManager GroupManager
        { get { return fGroupManager; } }
        
        public string[] GetListRowStrings()
        {
            // Depends on Program.OptionsManager, which must be created before rows are built.
            return Program.OptionsManager.GetNoteData(this);
        }
        
        public string[] GetPrintData()
        {
            return new string[] { fName, fDateCreated.ToShortDateString(), fDescription };
        }
        
		public InformationManager InformationManager
		{
		    get { return fInformationManager; }
		}				
	}
}
