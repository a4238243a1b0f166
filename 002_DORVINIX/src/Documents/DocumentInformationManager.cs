/*
 * Exposes a document's name, file, creation date and group memberships as editable fields in a
 * single "Basic" group. Each field's ValueChanged handler casts the new value and writes it back
 * to the document.
 */
using System;

using Galvevex;

using DORVINIX.Core;

namespace DORVINIX.Documents
{
	public class DocumentInformationManager : InformationManager
	{

		public DocumentInformationManager(Document doc)
		{

			Add(new InformationGroup("Basic"));


			Groups["Basic"].Add("Name", doc.Name);
			Groups["Basic"]["Name"].ValueChanged += delegate(object newValue, EventArgs e)
			{
				doc.Name = (string)newValue;
			};

			Groups["Basic"].Add("File", doc.File);
			Groups["Basic"]["File"].ValueChanged += delegate(object newValue, EventArgs e)
			{
				doc.File = (string)newValue;
			};

			Groups["Basic"].Add(new DateTimeInformationField("Basic", "Date Created", doc.DateCreated));
			Groups["Basic"]["Date Created"].ValueChanged += delegate(object newValue, EventArgs e)
			{
				doc.DateCreated = (DateTime)newValue;
			};

			// Groups go both ways as text. The group manager's string is parsed into a StringList
			// for display, and on change every membership is cleared before the new list is
			// joined.
			Groups["Basic"].Add(new StringListInformationField("Basic", "Groups", StringList.Parse(doc.GroupManager.ToString())));
			Groups["Basic"]["Groups"].ValueChanged += delegate(object newValue, EventArgs e)
			{
				doc.GroupManager.Clear();
				doc.GroupManager.JoinAll((StringList)newValue);
			};
		}

	}

}
