/*
 * Records a comparable sale: its street address, sale price and date, and how similar it is, plus
 * a school district. The constructor builds its own Address with only the street set. It also
 * creates a GroupManager and a CompInformationManager that receives this Comp. GetListRowStrings
 * supplies three grid cells: street, short date and price.
 */
using System;
using System.Windows.Forms;
using DORVINIX.People;
using DORVINIX.Core;
using DORVINIX.Xml;
using DORVINIX.Controls;

namespace DORVINIX.RealEstate
{
    public class Comp : IListItem, IAddressItem, IInformationObject, IGroupItem
    {
        private InformationManager fInformationManager;
        private GroupManager fGroupManager;

        private Address fAddress;
        /// <summary>
        /// Whole units as an int; the list row shows it with int.ToString, so 150000 appears as
        /// "150000" with no separators.
        /// </summary>
        private int fSellPrice;
        private DateTime fSellDate;

        private PropertySimilarity fSimilarity;
        private string fSchoolDistrict;

        public Comp(string streetAddress, int sellPrice, DateTime sellDate)
        {
            // Only the street is known; state, city and zip start empty. The Address has no setter
            // here, but its own properties can be changed.
            fAddress = new Address(string.Empty, string.Empty, streetAddress, string.Empty);
            fSellPrice = sellPrice;
            fSellDate = sellDate;
            fSchoolDistrict = string.Empty;
            // A new comp defaults to VerySimilar with an empty school district.
            fSimilarity = PropertySimilarity.VerySimilar;

            fGroupManager = new GroupManager();
            // Created last, so anything its constructor reads from this Comp sees the values
            // assigned above.
            fInformationManager = new CompInformationManager(this);
        }

        #region Properties

        public InformationManager InformationManager
        {
            get
            {
                return fInformationManager;
            }
        }

        public GroupManager GroupManager
        {
            get
            {
                return fGroupManager;
            }
        }

        public Address Address
        {
            get
            {
                return fAddress;
            }
        }

        public DateTime SellDate
        {
            get
            {
                return fSellDate;
            }
            set
            {
                fSellDate = value;
            }
        }

        public PropertySimilarity PropertySimilarity
        {
            get
            {
                return fSimilarity;
            }
            set
            {
                fSimilarity = value;
            }
        }

        public string SchoolDistrict
        {
            get
            {
                return fSchoolDistrict;
            }
            set
            {
                fSchoolDistrict = value;
            }
        }

        public int SellPrice
        {
            get
            {
                return fSellPrice;
            }
            set
            {
                fSellPrice = value;
            }
        }

        #endregion

        #region IListItem Members

        /// <summary>
        /// Gives three cells in the order street, sale date and price. The date uses the current
        /// culture's short date format.
        /// </summary>
        public string[] GetListRowStrings()
        {
            return new string[] { fAddress.StreetAddress, fSellDate.ToShortDateString(), fSellPrice.ToString() };
        }

        #endregion
    }
}
