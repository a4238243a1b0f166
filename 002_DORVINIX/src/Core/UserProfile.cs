/*
 * Holds one user's profile: properties, contacts, tasks and documents in lists keyed by running
 * profile indexes, plus notes, equations, property groups and password data. The Create methods
 * give each new item the next index and store it, and new contacts and tasks are also attached to
 * the active property when there is one. Each keyed list's ItemAdded event is forwarded as
 * PropertyAdded, ContactAdded or TaskAdded. Save writes the profile XML, then the active
 * property's file, then the archive. CloseProperty writes the active property, releases its cache
 * and clears it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;

using Galvevex;
using Galvevex.Scripting;

using DORVINIX.Core;
using DORVINIX.RealEstate;
using DORVINIX.Tasks;
using DORVINIX.People;
using DORVINIX.Finance;
using DORVINIX.Notes;
using DORVINIX.Documents;
using DORVINIX.Xml;
using DORVINIX.Controls;

namespace DORVINIX.Core
{
	public class UserProfile
	{

		public UserProfile(BasicProfileData basicData)
		{
			fBasicData = basicData;

			fPropertyIndex = 0;
			fArchive = new ProfileArchive();
			// Contact numbering starts at 1, while property, task and document numbering starts at
			// 0. The internal index setters can overwrite these starting values.
			fContactIndex = 1;
			fTaskIndex = 0;
			fDocumentIndex = 0;

			fPropertyList = new ProfileList<Property>();
			// The sender passed by the list is forwarded unchanged as the sender of PropertyAdded.
			fPropertyList.ItemAdded +=
				delegate(object property, EventArgs e)
				{
					if (PropertyAdded != null) { PropertyAdded(property, e); }
				};

			fContactList = new ProfileList<Contact>();
			fContactList.ItemAdded +=
				delegate(object contact, EventArgs e)
				{
					if (ContactAdded != null) { ContactAdded(contact, e); }
				};

			fTaskList = new ProfileList<Task>();
			fTaskList.ItemAdded +=
				delegate(object task, EventArgs e)
				{
					if (TaskAdded != null) { TaskAdded(task, e); }
				};


			// The document list has no ItemAdded handler, so adding a document raises no profile
			// event.
			fDocumentList = new ProfileList<Document>();

			fMAOEquationList = new ObjectList<MAOEquation>();

			fNoteList = new ObjectList<Note>();


			fPropertyGroupManager = new GroupManager();


			fDataColumnManagers = new DataColumnManagers();

			fActiveProperty = null;
		}

		#region EventDefinitions

		/// <summary>
		/// Occurs when a new instance of Property is added to the UserProfile.
		/// </summary>
		public event EventHandler PropertyAdded;

		/// <summary>
		/// Occurs when a new instance of Contact is added to the UserProfile.
		/// </summary>
		public event EventHandler ContactAdded;

		/// <summary>
		/// Occurs when a new instance of Task is added to the UserProfile.
		/// </summary>
		public event EventHandler TaskAdded;

		#endregion

		#region BasicMethods

		public Property CreateProperty(string name)
		{
			Property p = new Property(name);
			// Post-increment: the first property gets index 0 and the counter moves to 1. Each
			// later property gets a new key unless the counter is set back through PropertyIndex.
			p.ProfileIndex = fPropertyIndex++;
			fPropertyList.Add(p.ProfileIndex, p);
			return p;
		}

		public Contact CreateContact(ContactTitle title, string firstName, string lastName)
		{
			Contact c = new Contact(title, firstName, lastName);
			c.ProfileIndex = fContactIndex++;
			fContactList.Add(c.ProfileIndex, c);
			// With no active property, the contact exists only in the profile-wide list.
			if (fActiveProperty != null)
			{
				fActiveProperty.ContactList.Add(c);
			}
			return c;
		}

		public Task CreateTask(string name)
		{
			Task t = new Task(name);
			t.ProfileIndex = fTaskIndex++;
			fTaskList.Add(t.ProfileIndex, t);
			if (fActiveProperty != null)
			{
				fActiveProperty.TaskList.Add(t);
			}
			return t;
		}

		public Document CreateDocument(string name, string file)
		{
			Document d = new Document(name, file);
			d.ProfileIndex = fDocumentIndex++;
			fDocumentList.Add(d.ProfileIndex, d);
			return d;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the Property that is currently open in the Program.
		/// </summary>
		public Property ActiveProperty
		{
			get
			{
				return fActiveProperty;
			}
			set
			{
				fActiveProperty = value;
			}
		}

		public int OwnerIndex
		{
			get
			{
				return fOwnerIndex;
			}
			set
			{
				fOwnerIndex = value;
			}
		}

		internal int PropertyIndex
		{
			get
			{
				return fPropertyIndex;
			}
			set
			{
				fPropertyIndex = value;
			}
		}

		internal int ContactIndex
		{
			get
			{
				return fContactIndex;
			}
			set
			{
				fContactIndex = value;
			}
		}

		internal int TaskIndex
		{
			get
			{
				return fTaskIndex;
			}
			set
			{
				fTaskIndex = value;
			}
		}

		internal int DocumentIndex
		{
			get
			{
				return fDocumentIndex;
			}
			set
			{
				fDocumentIndex = value;
			}
		}

		internal ScriptData ScriptData
		{
			set
			{
				fScriptData = value;
			}
		}

		public DataColumnManagers DataColumnManagers
		{
			get
			{
				return fDataColumnManagers;
			}
		}

		public ProfileList<Task> TaskList
		{
			get
			{
				return fTaskList;
			}
		}

		public ProfileList<Property> PropertyList
		{
			get
			{
				return fPropertyList;
			}
		}

		public ProfileList<Contact> ContactList
		{
			get
			{
				return fContactList;
			}
		}

		public ProfileList<Document> DocumentList
		{
			get
			{
				return fDocumentList;
			}
		}

		public ObjectList<Note> NoteList
		{
			get
			{
				return fNoteList;
			}
		}

		public ObjectList<MAOEquation> MAOEquationList
		{
			get
			{
				return fMAOEquationList;
			}
		}

		public GroupManager PropertyGroupManager
		{
			get
			{
				return fPropertyGroupManager;
			}
		}

		public BasicProfileData BasicData
		{
			get
			{
				return fBasicData;
			}
		}

		public Image Image
		{
			get
			{
				return fImage;
			}
			set
			{
				fImage = value;
			}
		}

		internal string Password
		{
			set
			{
				fPassword = value;
				// The hash is recomputed only for a non-null password, so assigning null leaves
				// the previous hash in place.
				if (fPassword != null)
				{
					fPasswordHash = fPassword.GetHashCode();
				}
			}
		}

		internal int PasswordHash
		{
			set
			{
				fPasswordHash = value;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Loads the specified Property into the Program and opens it.
		/// </summary>
		public void OpenProperty(Property p)
		{
			// The order is: mark the property active, load its XML data into it, then open it in
			// the controls.
			fActiveProperty = p;
			XmlPropertyLoader.LoadProperty(p);
			Program.ControlManager.OpenProperty(p);
		}

		#endregion

		#region VerifyPassword

		public bool VerifyPassword(string password)
		{
			// Compares with the stored plain password, not the hash. A null argument throws
			// NullReferenceException because Equals is called on it.
			return password.Equals(fPassword);
		}

		#endregion

		#region ShowForms

		public void BeginNewGroup(GroupType type)
		{
			// The type is kept in fGroupType, and the form title is built from its name, for
			// example "New Property Group".
			fGroupType = type;
			Program.ControlManager.NewStringForm.Text = "New " + type.ToString() + " Group";
			Program.ControlManager.NewStringForm.Show();
		}

		#endregion

		#region OpenCloseSave

		public void Save()
		{
			ProfileXmlDocumentWriter document = new ProfileXmlDocumentWriter(this);
			// The profile file sits in a folder named after the profile: ProfilesPath + name + "\"
			// + name + ".xml".
			document.XmlDocument.Save(Program.FileManager.ProfilesPath + fBasicData.ProfileName + "\\" + fBasicData.ProfileName + ".xml");

			if (fActiveProperty != null)
			{
				// The Properties folder is created only when an active property must be written
				// and the folder is missing.
				if (!Directory.Exists(Program.FileManager.ProfilesPath + fBasicData.ProfileName + "\\Properties"))
				{
					Directory.CreateDirectory(Program.FileManager.ProfilesPath + fBasicData.ProfileName + "\\Properties");
				}

				PropertyXmlDocumentWriter xmldoc = new PropertyXmlDocumentWriter(fActiveProperty);
				xmldoc.XmlDocument.Save(Program.FileManager.GetPropertyFilePath(fActiveProperty));
			}

			fArchive.Save();
		}

		internal void CloseProperty()
		{
			// A property may be closed before any Save has made the folder.
			Directory.CreateDirectory(Program.FileManager.ProfilesPath + fBasicData.ProfileName + "\\Properties");
			// Requires an active property. The property is written, its cache is released, and
			// then the reference is cleared so ActiveProperty returns null.
			PropertyXmlDocumentWriter doc = new PropertyXmlDocumentWriter(fActiveProperty);
			doc.XmlDocument.Save(Program.FileManager.GetPropertyFilePath(fActiveProperty));
			fActiveProperty.ReleaseCache();
			fActiveProperty = null;
		}


		#endregion

		#region Delete

		internal void Delete(Property property)
		{
			// Removes by profile index key. Later properties do not reuse the freed index, because
			// the counter only moves forward.
			fPropertyList.Remove(property.ProfileIndex);
		}

		internal void Archive(Task task)
		{
			// The task leaves the live task list before it is handed to the archive.
			fTaskList.Remove(task);
			fArchive.Archive(task);
		}

		#endregion


		Image fImage;
		GroupType fGroupType;
		Property fActiveProperty;
		Galvevex.Scripting.ScriptData fScriptData;
		BasicProfileData fBasicData;
		ProfileArchive fArchive;
		DataColumnManagers fDataColumnManagers;

		ProfileList<Property> fPropertyList;
		ProfileList<Contact> fContactList;
		ProfileList<Task> fTaskList;
		ProfileList<Document> fDocumentList;
		ObjectList<Note> fNoteList;
		ObjectList<MAOEquation> fMAOEquationList;
		GroupManager fPropertyGroupManager;

		// Security members
		string fPassword;
		/// <summary>
		/// Set from fPassword by the Password setter, or assigned directly through PasswordHash.
		/// </summary>
		int fPasswordHash;
		int fOwnerIndex;

		// ProfileIndex members
		int fPropertyIndex;
		int fContactIndex;
		int fTaskIndex;
		int fDocumentIndex;

	}

}
