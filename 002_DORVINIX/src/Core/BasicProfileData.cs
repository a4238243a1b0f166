/*
 * Holds a profile's summary: name, icon file, open and last-active dates, and a password flag with
 * an integer hash. ConfigureXmlElement appends most of these as child text elements of a given
 * element, but the icon file is not written. An information manager built over this instance is
 * exposed through InformationManager, and the script form is an empty section named "General".
 */
using System;
using System.Xml;

using Galvevex.Scripting.Writing;

using DORVINIX.Xml;

namespace DORVINIX.Core
{
	public class BasicProfileData : IScriptItem, IInformationObject
	{
		private BasicProfileDataInformationManager fInformationManager;

		private string fProfileName;
		private string fIconFile;
		private DateTime fOpenDate;
		private DateTime fLastActiveDate;

		private int fPasswordHash;
		private bool fIsPasswordProtected;

		public BasicProfileData()
		{
			// The manager is given this instance and stays tied to it for the object's life.
			fInformationManager = new BasicProfileDataInformationManager(this);

			fProfileName = string.Empty;
			// Both dates start at DateTime.MinValue until they are assigned.
			fOpenDate = DateTime.MinValue;
			fLastActiveDate = DateTime.MinValue;

			fIsPasswordProtected = false;
			fPasswordHash = 0;
		}

		public string ProfileName
		{
			get { return fProfileName; }
			set { fProfileName = value; }
		}

		public string IconFile
		{
			get { return fIconFile; }
			set { fIconFile = value; }
		}

		public DateTime OpenDate
		{
			get { return fOpenDate; }
			set { fOpenDate = value; }
		}

		public DateTime LastActiveDate
		{
			get { return fLastActiveDate; }
			set { fLastActiveDate = value; }
		}

		/// <summary>
		/// Only an integer hash is kept and written; this class stores no password text.
		/// </summary>
		public int PasswordHash
		{
			get { return fPasswordHash; }
			set { fPasswordHash = value; }
		}

		public bool IsPasswordProtected
		{
			get { return fIsPasswordProtected; }
			set { fIsPasswordProtected = value; }
		}

		#region IScriptItem Members

		public FileScriptSection GetScriptRepresentation()
		{
			return new FileScriptSection("General");
		}

		#endregion

		/// <summary>
		/// Appends five children to element in this fixed order: Name, OpenDate, LastActive,
		/// IsPasswordProtected, PasswordHash. An empty name produces an empty Name element.
		/// </summary>
		public void ConfigureXmlElement(XmlDocument doc, XmlElement element)
		{
			/* Name */
			XmlElement child = doc.CreateElement("Name");
			XmlText childText = doc.CreateTextNode(fProfileName);
			child.AppendChild(childText);
			element.AppendChild(child);

			/* Date Open */
			child = doc.CreateElement("OpenDate");
			// ToShortDateString formats with the current culture and drops the time of day.
			childText = doc.CreateTextNode(fOpenDate.ToShortDateString());
			child.AppendChild(childText);
			element.AppendChild(child);

			/* Date Last Active */
			child = doc.CreateElement("LastActive");
			childText = doc.CreateTextNode(fLastActiveDate.ToShortDateString());
			child.AppendChild(childText);
			element.AppendChild(child);

			/* Is Password Protected */
			child = doc.CreateElement("IsPasswordProtected");
			// bool.ToString writes "True" or "False".
			childText = doc.CreateTextNode(fIsPasswordProtected.ToString());
			child.AppendChild(childText);
			element.AppendChild(child);

			/* Password Hash */
			child = doc.CreateElement("PasswordHash");
			childText = doc.CreateTextNode(fPasswordHash.ToString());
			child.AppendChild(childText);
			element.AppendChild(child);
		}

		#region IInformationObject Members

		public InformationManager InformationManager
		{
			get { return fInformationManager; }
		}

		#endregion
	}
}
