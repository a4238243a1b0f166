/*
 * Rebuilds a UserProfile from the XML file in the profile's own folder under the profiles path. It
 * walks the file with a forward-only node reader and dispatches each start element by name.
 * Profile restores the counters, while Contact, Property, Task, Document and MAOEquation elements
 * become objects added to the profile's lists. Each item's information manager reads that item's
 * data from the same reader, and reading stops at the end of Root.
 */
using System;
using System.Xml;

using DORVINIX.Finance;
using DORVINIX.Core;
using DORVINIX.People;
using DORVINIX.RealEstate;
using DORVINIX.Tasks;
using DORVINIX.Documents;

namespace DORVINIX.Xml
{
	public static class XmlProfileLoader
	{
		public static UserProfile LoadProfile(BasicProfileData data)
		{
			XmlDocument doc = new XmlDocument();
			// With ProfilesPath "Profiles\" and the name "Home", this loads
			// Profiles\Home\Home.xml. No separator is inserted before the name, so ProfilesPath
			// must end with one.
			doc.Load(Program.FileManager.ProfilesPath + data.ProfileName + @"\" + data.ProfileName + ".xml");

			UserProfile returnValue = new UserProfile(data);

			// XmlNodeReader walks the loaded DOM in document order, so elements are handled in the
			// order the writer emitted them.
			XmlNodeReader reader = new XmlNodeReader(doc);
			while (reader.Read())
			{
				switch (reader.NodeType)
				{
					case XmlNodeType.Element:
						switch (reader.Name)
						{
							case "Contact":
								// The constructor arguments are blank starting values; the
								// element's own data is read afterwards by LoadXml.
								Contact contact = new Contact(ContactTitle.Mr, string.Empty, string.Empty);
								// GetAttribute returns null when the attribute is missing, and
								// int.Parse then throws, which aborts the whole load.
								contact.ProfileIndex = int.Parse(reader.GetAttribute("ProfileIndex"));
								contact.InformationManager.LoadXml(reader, "Contact");

								// ProfileIndex serves as the list key, matching the attribute the
								// writer put on each item.
								returnValue.ContactList.Add(contact.ProfileIndex, contact);
								break;
							case "Property":
								Property property = new Property(string.Empty);
								property.ProfileIndex = int.Parse(reader.GetAttribute("ProfileIndex"));
								property.InformationManager.LoadXml(reader, "Property");

								returnValue.PropertyList.Add(property.ProfileIndex, property);
								break;
							case "Task":
								Task task = new Task(string.Empty);
								task.ProfileIndex = int.Parse(reader.GetAttribute("ProfileIndex"));
								// DaysBetweenRecurrences is read only for recurring tasks, so a
								// non-recurring task may omit it.
								task.IsRecurring = bool.Parse(reader.GetAttribute("IsRecurring"));
								if (task.IsRecurring)
								{
									task.DaysBetweenRecurrences = int.Parse(reader.GetAttribute("DaysBetweenRecurrences"));
								}

								task.InformationManager.LoadXml(reader, "Task");

								// An expired recurring task moves forward by a single interval.
								// For example, an end on day 1 with a 7-day gap moves to day 8,
								// even if today is day 20, so the task can still be past due.
								if (task.IsRecurring && task.EndTime < DateTime.Now)
								{
									task.EndTime = task.EndTime.AddDays(task.DaysBetweenRecurrences);
									task.DateCreated = DateTime.Today;

									// The information manager was loaded with the old values, so
									// its copies are overwritten to match the advanced dates.
									task.InformationManager.Groups["Basic"]["Date Created"].Value = task.DateCreated;
									task.InformationManager.Groups["Basic"]["End Time"].Value = task.EndTime;
								}

								// Tasks are added without a ProfileIndex key, unlike contacts,
								// properties and documents.
								returnValue.TaskList.Add(task);
								break;
							case "Document":
								Document document = new Document(string.Empty, string.Empty);
								document.ProfileIndex = int.Parse(reader.GetAttribute("ProfileIndex"));
								document.InformationManager.LoadXml(reader, "Document");

								returnValue.DocumentList.Add(document.ProfileIndex, document);
								break;
							case "Profile":
								returnValue.PropertyIndex = int.Parse(reader.GetAttribute("PropertyIndex"));
								returnValue.ContactIndex = int.Parse(reader.GetAttribute("ContactIndex"));
								returnValue.TaskIndex = int.Parse(reader.GetAttribute("TaskIndex"));
								// A file written before documents were kept has no DocumentIndex and no
								// documents, so its count starts at 0.
								returnValue.DocumentIndex = int.Parse(reader.GetAttribute("DocumentIndex") ?? "0");
								returnValue.OwnerIndex = int.Parse(reader.GetAttribute("OwnerID"));
								break;
							case "MAOEquation":
								MAOEquation equation = new MAOEquation(reader.GetAttribute("Name"), reader.GetAttribute("Equation"));
								returnValue.MAOEquationList.Add(equation);
								break;
						}
						break;
					case XmlNodeType.EndElement:
						switch (reader.Name)
						{
							// Reaching the end of Root returns at once; the final return covers a
							// document whose reader runs out without reaching it.
							case "Root":
								return returnValue;
						}
						break;
				}
			}

			return returnValue;
		}
	}
}
