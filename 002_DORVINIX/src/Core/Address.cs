/*
 * Holds a postal address of four strings and shows it as an InformationGroup named "Location". It
 * reads and writes itself as a Galvevex script section. Parse reads the identifiers StreetAddress,
 * City, State and Zip, and GetScriptRepresentation writes those same four identifiers. The
 * InformationGroup is filled once in the constructor from the values passed in.
 */
using System;
using DORVINIX.People;
using Galvevex.Scripting.Writing;
using Galvevex.Scripting;

namespace DORVINIX.Core
{
    public class Address : IContactInformation, IScriptItem
    {
        public static Address Parse(ScriptSection section)
        {
            // A field missing from the section stays an empty string. Unknown identifiers are
            // ignored, and if an identifier repeats, the last one wins.
            string state = string.Empty;
            string zip = string.Empty;
            string street = string.Empty;
            string city = string.Empty;
            foreach (ScriptItem item in section.Items)
            {
                switch (item.Identifier)
                {
                    case "StreetAddress":
                        street = item.Data;
                        break;
                    case "City":
                        city = item.Data;
                        break;
                    case "State":
                        state = item.Data;
                        break;
                    case "Zip":
                        zip = item.Data;
                        break;
                }
            }
            // Arguments go in constructor order: state, city, street, zip. This differs from the
            // order of the switch above.
            return new Address(state, city, street, zip);
        }

        private InformationGroup fInformationGroup;
        private string fStreetAddress;
        private string fCity;
        private string fState;
        private string fZipCode;

        /// <summary>
        /// The parameter order is state, city, street, zip. For example, Comp passes empty strings
        /// for all but the third.
        /// </summary>
        public Address(string state, string city, string streetAddress, string zipCode)
        {
            fState = state;
            fCity = city;
            fStreetAddress = streetAddress;
            fZipCode = zipCode;

            // The labels here ("Street Address", "Zip Code") differ from the script identifiers
            // ("StreetAddress", "Zip").
            fInformationGroup = new InformationGroup("Location");
            fInformationGroup.Add("Street Address", fStreetAddress);
            fInformationGroup.Add("City", fCity);
            fInformationGroup.Add("State", fState);
            fInformationGroup.Add("Zip Code", fZipCode);
        }

        public InformationGroup InformationGroup
        {
            get { return fInformationGroup; }
        }

        public string State
        {
            get { return fState; }
            set { fState = value; }
        }

        public string City
        {
            get { return fCity; }
            set { fCity = value; }
        }

        public string StreetAddress
        {
            get { return fStreetAddress; }
            set { fStreetAddress = value; }
        }

        public string ZipCode
        {
            get { return fZipCode; }
            set { fZipCode = value; }
        }

        #region IContactInformation Members

        public ContactInformationType Type
        {
            get { return ContactInformationType.Address; }
        }

        /// <summary>
        /// Always null for an address, so callers reading Text must handle null and use the
        /// properties or InformationGroup instead.
        /// </summary>
        public string[] Text
        {
            get { return null; }
        }

        #endregion

        /// <summary>
        /// Uses the same identifiers Parse reads, with "Zip" for ZipCode, so the four values
        /// survive a write and a later parse.
        /// </summary>
        public FileScriptSection GetScriptRepresentation()
        {
            FileScriptSection section = new FileScriptSection("Address");
            section.Items.Add(new FileScriptItem("StreetAddress", fStreetAddress));
            section.Items.Add(new FileScriptItem("City", fCity));
            section.Items.Add(new FileScriptItem("State", fState));
            section.Items.Add(new FileScriptItem("Zip", fZipCode));

            return section;
        }
    }
}
