using System;

using DORVINIX.Core;

namespace DORVINIX.People
{
    /// <summary>
    /// A person the investor deals with. Its data is edited and saved through its information
    /// manager, whose field handlers write each change back into the contact.
    /// </summary>
    public class Contact : IListItem, IGroupItem, IInformationObject, IProfileObject, IAddressItem
    {
        private InformationManager fInformationManager;
        private GroupManager fGroupManager;
        private Address fAddress;

        private ContactTitle fTitle;
        private string fFirstName;
        private string fMiddleName;
        private string fLastName;
        private string fCompanyName;
        private string fHomePhoneNumber;
        private string fMobilePhoneNumber;
        private string fFaxNumber;
        private string fEmailAddress;
        private DateTime fBirthdate;
        private DateTime fDeathdate;

        private int fProfileIndex;

        /// <summary>
        /// Every other text starts empty and both dates at DateTime.MinValue.
        /// </summary>
        public Contact(ContactTitle title, string firstName, string lastName)
        {
            fTitle = title;
            fFirstName = firstName;
            fMiddleName = string.Empty;
            fLastName = lastName;
            fCompanyName = string.Empty;
            fHomePhoneNumber = string.Empty;
            fMobilePhoneNumber = string.Empty;
            fFaxNumber = string.Empty;
            fEmailAddress = string.Empty;
            fBirthdate = DateTime.MinValue;
            fDeathdate = DateTime.MinValue;

            fAddress = new Address(string.Empty, string.Empty, string.Empty, string.Empty);
            fGroupManager = new GroupManager();
            // The information manager reads every value above, the address and the groups
            // included, so it is created last.
            fInformationManager = new ContactInformationManager(this);
        }

        /// <summary>
        /// "Last, First", the form the contact grid shows.
        /// </summary>
        public string Name
        {
            get { return fLastName + ", " + fFirstName; }
        }

        public ContactTitle Title
        {
            get { return fTitle; }
            set { fTitle = value; }
        }

        public string FirstName
        {
            get { return fFirstName; }
            set { fFirstName = value; }
        }

        public string MiddleName
        {
            get { return fMiddleName; }
            set { fMiddleName = value; }
        }

        public string LastName
        {
            get { return fLastName; }
            set { fLastName = value; }
        }

        public string CompanyName
        {
            get { return fCompanyName; }
            set { fCompanyName = value; }
        }

        public string HomePhoneNumber
        {
            get { return fHomePhoneNumber; }
            set { fHomePhoneNumber = value; }
        }

        public string MobilePhoneNumber
        {
            get { return fMobilePhoneNumber; }
            set { fMobilePhoneNumber = value; }
        }

        public string FaxNumber
        {
            get { return fFaxNumber; }
            set { fFaxNumber = value; }
        }

        public string EmailAddress
        {
            get { return fEmailAddress; }
            set { fEmailAddress = value; }
        }

        public DateTime Birthdate
        {
            get { return fBirthdate; }
            set { fBirthdate = value; }
        }

        public DateTime Deathdate
        {
            get { return fDeathdate; }
            set { fDeathdate = value; }
        }

        #region IAddressItem Members

        public Address Address
        {
            get { return fAddress; }
        }

        #endregion

        #region IGroupItem Members

        public GroupManager GroupManager
        {
            get { return fGroupManager; }
        }

        #endregion

        #region IInformationObject Members

        public InformationManager InformationManager
        {
            get { return fInformationManager; }
        }

        #endregion

        #region IProfileObject Members

        /// <summary>
        /// The contact's key in the profile's contact list; the profile owner is the contact whose
        /// index equals UserProfile.OwnerIndex.
        /// </summary>
        public int ProfileIndex
        {
            get { return fProfileIndex; }
            set { fProfileIndex = value; }
        }

        #endregion

        #region IListItem Members

        public string[] GetListRowStrings()
        {
            return Program.OptionsManager.GetContactData(this);
        }

        #endregion
    }
}
