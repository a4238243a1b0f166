/*
 * Models a real-estate property as the hub for its comps, contacts, tasks, notes, images, cost
 * group, timeline and address. The constructor fills every collection with empty defaults before
 * it creates the PropertyInformationManager. That manager's field-change event refreshes the
 * property group node in the navigation tree whenever that node exists. Setting Address pushes its
 * parts and the current school district into the information manager's Location group, and
 * renaming keeps the cost group's name in step. GetScriptRepresentation builds the saved form: the
 * information section, name lists for contacts, notes and tasks, an Images section, and the cost
 * profile.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Galvevex;
using Galvevex.Scripting;
using Galvevex.Scripting.Writing;

using DORVINIX.Core;
using DORVINIX.Finance;
using DORVINIX.Notes;
using DORVINIX.People;
using DORVINIX.Tasks;
using DORVINIX.UI;

namespace DORVINIX.RealEstate
{
	public class Property : IGroupItem, IListItem, IScriptItem, IAddressItem, INamedItem, IInformationObject, IProfileObject, IUIObject
	{
		private ScriptSection fScriptData;

		private InformationManager fInformationManager;
		private GroupManager fGroupManager;

		private ObjectList<Comp> fCompList;
		private ObjectList<Contact> fContactList;
		private ObjectList<Task> fTaskList;
		private ObjectList<Note> fNoteList;
		private ObjectList<string> fImageList;

		private CostGroup fCostProfile;

		private Timeline fTimeline;

		private PropertyInvestmentStrategy fInvestmentStrategy;
		private PropertyStatus fStatus;
		private Address fAddress;

		private DateTime fOpenDate;

		private string fName;
		private string fSchoolDistrict;
		private string fSquareFootage;
		private string fBedrooms;
		private string fBathrooms;
		private string fHalfBathrooms;

		private int fProfileIndex;

		private bool fIsActive;

		public Property(string name)
		{
			fName = name;
			// This runs after fName is set because the cost group's name is built from it; for
			// example, the name "Elm St" gives a cost group named "Elm St Costs".
			InitializeFields();

			fInformationManager = new PropertyInformationManager(this);
			fInformationManager.FieldValueChanged += delegate (object sender, EventArgs e)
				{
					// The node may be null, and the refresh is then skipped rather than throwing.
					if (Program.ControlManager.ProfileNavigationTreeView.PropertyGroupTreeNode != null)
						Program.ControlManager.ProfileNavigationTreeView.PropertyGroupTreeNode.RefreshData();
				};
		}

		private void InitializeFields()
		{
			fCompList = new ObjectList<Comp>();
			fContactList = new ObjectList<Contact>();
			fTaskList = new ObjectList<Task>();
			fCostProfile = new CostGroup(fName + " Costs", null);
			fNoteList = new ObjectList<Note>();
			fTimeline = new Timeline();
			fGroupManager = new GroupManager();
			fImageList = new ObjectList<string>();

			fSchoolDistrict = "Unspecified";

			fSquareFootage = string.Empty;
			fBedrooms = string.Empty;
			// HalfBathrooms is not set here, so it stays null until assigned, while the other room
			// counts start as empty strings.
			fBathrooms = string.Empty;

			fOpenDate = DateTime.Today;

			fIsActive = true;

			// The field is assigned directly because the Address setter would dereference
			// fInformationManager, which is still null at this point.
			fAddress = new Address(string.Empty, string.Empty, string.Empty, string.Empty);
		}
		public override int GetHashCode()
		{
			// This keeps the object's reference-based hash.
			return base.GetHashCode();
		}
		public override string ToString()
		{
			return fName;
		}

		#region "Properties"
		public int ProfileIndex
		{
			get { return fProfileIndex; }
			set { fProfileIndex = value; }
		}

		public ScriptSection ScriptData
		{
			set { fScriptData = value; }
		}

		public ObjectList<Comp> CompList
		{
			get { return fCompList; }
		}
		public ObjectList<Contact> ContactList
		{
			get { return fContactList; }
		}
		public ObjectList<Task> TaskList
		{
			get { return fTaskList; }
		}
		public ObjectList<Note> NoteList
		{
			get { return fNoteList; }
		}
		public ObjectList<string> ImageList
		{
			get { return fImageList; }
		}
		public CostGroup CostProfile
		{
			get { return fCostProfile; }
			set { fCostProfile = value; }
		}

		public Timeline Timeline
		{
			get { return fTimeline; }
		}

		public PropertyInvestmentStrategy InvestmentStrategy
		{
			get { return fInvestmentStrategy; }
			set { fInvestmentStrategy = value; }
		}
		public PropertyStatus Status
		{
			get { return fStatus; }
			set { fStatus = value; }
		}
		public Address Address
		{
			get { return fAddress; }
			set
			{
				fAddress = value;
				fInformationManager.Groups["Location"]["Street Address"].Value = fAddress.StreetAddress;
				fInformationManager.Groups["Location"]["City"].Value = fAddress.City;
				fInformationManager.Groups["Location"]["State"].Value = fAddress.State;
				fInformationManager.Groups["Location"]["Zip Code"].Value = fAddress.ZipCode;
				// The school district is copied along with the address, so a change to
				// SchoolDistrict reaches the information manager only the next time Address is
				// set.
				fInformationManager.Groups["Location"]["School District"].Value = fSchoolDistrict;
			}
		}

		public DateTime OpenDate
		{
			get { return fOpenDate; }
			set { fOpenDate = value; }
		}

		public string Name
		{
			get { return fName; }
			set
			{
				fName = value;
				// The null branch covers a cost group cleared through the CostProfile setter.
				// Otherwise the existing group keeps its contents and only its name changes; for
				// example, renaming to "Oak" gives "Oak Costs".
				if (fCostProfile == null)
					fCostProfile = new CostGroup(fName + " Costs", null);
				else
					fCostProfile.Name = fName + " Costs";
			}
		}
		public string SchoolDistrict
		{
			get { return fSchoolDistrict; }
			set { fSchoolDistrict = value; }
		}
		public string SquareFootage
		{
			get { return fSquareFootage; }
			set { fSquareFootage = value; }
		}
		public string Bedrooms
		{
			get { return fBedrooms; }
			set { fBedrooms = value; }
		}
		public string Bathrooms
		{
			get { return fBathrooms; }
			set { fBathrooms = value; }
		}
		public string HalfBathrooms
		{
			get { return fHalfBathrooms; }
			set { fHalfBathrooms = value; }
		}

		public bool IsActive
		{
			get { return fIsActive; }
			set { fIsActive = value; }
		}

		public string[] GetListRowStrings()
		{
			// Row text comes from the options manager, so ListItemComparer sorts properties by
			// whichever string the options manager puts first.
			return Program.OptionsManager.GetPropertyData(this);
		}
		#endregion

		#region Implemented members from IGroupItem
		public GroupManager GroupManager
		{
			get { return fGroupManager; }
		}
		#endregion
		#region Implemented members from IScriptItem
		public FileScriptSection GetScriptRepresentation()
		{
			FileScriptSection ret = new FileScriptSection(Name);
			// The section is named after the property, and the information manager's section is
			// added before anything else.
			ret.Sections.Add(fInformationManager.GetScriptRepresentation());

			// Linked contacts, notes and tasks are saved by name only, as vectors, and an empty
			// list writes no item at all.
			if (fContactList.Count > 0)
			{
				List<string> contactsList = new List<string>();
				foreach (Contact contactItem in fContactList)
					contactsList.Add(contactItem.Name);

				ret.Items.Add(new FileScriptItem("Contacts", Galvevex.String.CreateVector(contactsList)));
			}

			if (fNoteList.Count > 0)
			{
				List<string> notesList = new List<string>();
				foreach (Note noteItem in fNoteList)
					notesList.Add(noteItem.Name);

				ret.Items.Add(new FileScriptItem("Notes", Galvevex.String.CreateVector(notesList)));
			}

			if (fTaskList.Count > 0)
			{
				List<string> tasksList = new List<string>();
				foreach (Task taskItem in fTaskList)
					tasksList.Add(taskItem.Name);

				ret.Items.Add(new FileScriptItem("Tasks", Galvevex.String.CreateVector(tasksList)));
			}

			if (fImageList.Count > 0)
			{
				// Each image path becomes its own Image item inside an Images section rather than
				// one vector.
				FileScriptSection imagesRootSection = new FileScriptSection("Images");
				foreach (string image in fImageList)
					imagesRootSection.Items.Add(new FileScriptItem("Image", image));
				ret.Sections.Add(imagesRootSection);
			}

			// The cost profile is always written, wrapped in a CostProfile section, so
			// fCostProfile must not be null here.
			FileScriptSection costProfileRootSection = new FileScriptSection("CostProfile");
			costProfileRootSection.Sections.Add(fCostProfile.GetScriptRepresentation());
			ret.Sections.Add(costProfileRootSection);

			return ret;
		}
		#endregion
		#region Implemented members from IInformationObject
		public InformationManager InformationManager
		{
			get { return fInformationManager; }
		}
		#endregion
		#region Implemented members from IUIObject
		public UITypeBase GetUIType(Clipboard storage)
		{
			// Each call creates a new UI type around the supplied clipboard.
			return new DORVINIX.UI.Types.PropertyUIType(storage);
		}
		#endregion

		internal void ReleaseCache()
		{
			// This empties the cost group and the image, task, contact and comp lists, but leaves
			// notes, the timeline, groups and information data in place.
			fCostProfile.ClearAll();
			fImageList.Clear();
			fTaskList.Clear();
			fContactList.Clear();
			fCompList.Clear();
		}
		internal Comp CreateComp(string address, DateTime sellDate, int sellPrice)
		{
			// The new comp is appended to CompList and also returned. Comp's constructor takes the
			// price before the date.
			Comp c = new Comp(address, sellPrice, sellDate);
			fCompList.Add(c);
			return c;
		}
	}
}
