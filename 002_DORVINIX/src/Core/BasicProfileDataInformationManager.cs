/*
 * Mirrors a BasicProfileData into an InformationGroup named "Profile" and writes user edits back
 * to it. Each field is created with the data's current value, except Name. Each field gets a
 * ValueChanged handler that casts the new value and assigns it to the matching data property. The
 * static helpers convert DateTime, bool and int values to and from strings.
 */
using System;
using DORVINIX.Xml;
using System.Windows.Forms;
using DORVINIX.Finance.Controls;
using DORVINIX.Finance;
using DORVINIX.MSOffice;
using DORVINIX.Documents;
using DORVINIX.People;
using DORVINIX.RealEstate;
using DORVINIX.Core;

namespace DORVINIX.Core
{
    public class BasicProfileDataInformationManager : InformationManager
    {
        public BasicProfileDataInformationManager(BasicProfileData data)
        {
            // The group must be added first, because every following line looks it up by the
            // "Profile" key.
            this.Add(new InformationGroup("Profile"));
            // Name starts as an empty string, not data.ProfileName; data.ProfileName changes only
            // once this field raises ValueChanged.
            this.Groups["Profile"].Add("Name", string.Empty);
            // Each handler captures data, so edits go to the object passed to the constructor. A
            // value of another type than the one cast to throws InvalidCastException.
            this.Groups["Profile"]["Name"].ValueChanged += delegate
            {
                data.ProfileName = (string)this.Groups["Profile"]["Name"].Value;
            };
            this.Groups["Profile"].Add(
                new DateTimeInformationField("Profile", "OpenDate", data.OpenDate));
            this.Groups["Profile"]["OpenDate"].ValueChanged += delegate
            {
                data.OpenDate = (DateTime)this.Groups["Profile"]["OpenDate"].Value;
            };
            this.Groups["Profile"].Add(
                new DateTimeInformationField("Profile", "LastActive", data.LastActiveDate));
            this.Groups["Profile"]["LastActive"].ValueChanged += delegate
            {
                data.LastActiveDate = (DateTime)this.Groups["Profile"]["LastActive"].Value;
            };
            this.Groups["Profile"].Add(
                new BoolInformationField("Profile", "IsPasswordProtected", data.IsPasswordProtected));
            this.Groups["Profile"]["IsPasswordProtected"].ValueChanged += delegate
            {
                data.IsPasswordProtected = (bool)this.Groups["Profile"]["IsPasswordProtected"].Value;
            };
            // The hash is held as an int; the handler below casts the value back to int.
            this.Groups["Profile"].Add(
                new IntInformationField("Profile", "PasswordHash", data.PasswordHash));
            this.Groups["Profile"]["PasswordHash"].ValueChanged += delegate
            {
                data.PasswordHash = (int)this.Groups["Profile"]["PasswordHash"].Value;
            };
        }

        /// <summary>
        /// Parses with the current culture. Paired with DateTimeToString, which keeps only the
        /// short date, so 3:15 PM on a day comes back as midnight that day.
        /// </summary>
        private static object ParseDateTime(string data)
        {
            return DateTime.Parse(data);
        }

        private static string DateTimeToString(object value)
        {
            return ((DateTime)value).ToShortDateString();
        }

        /// <summary>
        /// bool.Parse accepts "True" or "False" in any case and throws FormatException otherwise;
        /// BoolToString writes "True" or "False".
        /// </summary>
        private static object ParseBool(string data)
        {
            return bool.Parse(data);
        }

        private static string BoolToString(object value)
        {
            return ((bool)value).ToString();
        }

        /// <summary>
        /// Throws FormatException for non-numeric text and OverflowException for values outside the
        /// int range.
        /// </summary>
        private static object ParseInt(string data)
        {
            return int.Parse(data);
        }

        private static string IntToString(object value)
        {
            return ((int)value).ToString();
        }
    }
}
