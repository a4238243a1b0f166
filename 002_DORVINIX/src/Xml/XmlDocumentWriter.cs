/*
 * Builds in-memory XML documents that start with an XML declaration and a single Root element. The
 * base writer's Write method appends IXmlObject data under Root. The profile writer fills Root
 * with a Profile element holding counter attributes and basic data, followed by the Contacts,
 * Properties, Tasks, Documents and Equations sections in that order. Callers take the result from
 * the XmlDocument property.
 */
using System.Collections.Generic;
using System.Xml;

using DORVINIX.Core;
using DORVINIX.Finance;
using DORVINIX.Tasks;
using DORVINIX.RealEstate;
using DORVINIX.People;
using DORVINIX.Documents;

namespace DORVINIX.Xml
{
	public class XmlDocumentWriter
	{
		protected XmlDocument fXmlDocument;
		protected XmlElement fRootElement;

		public XmlDocumentWriter()
		{
			/* Create The Xml Document */
			fXmlDocument = new XmlDocument();
			// The declaration has to come before the root element, so it is appended first.
			fXmlDocument.AppendChild(fXmlDocument.CreateNode(XmlNodeType.XmlDeclaration, "", ""));
			fRootElement = fXmlDocument.CreateElement("", "Root", "");
			fXmlDocument.AppendChild(fRootElement);
		}

		public XmlDocument XmlDocument
		{
			get { return fXmlDocument; }
		}

		/// <summary>
		/// Each object writes itself under Root in enumeration order; an empty sequence leaves Root
		/// unchanged.
		/// </summary>
		internal void Write(IEnumerable<IXmlObject> objects)
		{
			foreach (IXmlObject obj in objects)
			{
				obj.WriteXmlData(fXmlDocument, fRootElement);
			}
		}
	}

	public class ProfileXmlDocumentWriter : XmlDocumentWriter
	{
		public ProfileXmlDocumentWriter(UserProfile profile)
			: base()
		{
			XmlElement profileElement = fXmlDocument.CreateElement("Profile");
			// The counters are stored as attributes of Profile. OwnerIndex is written under the
			// name OwnerID, which is the name XmlProfileLoader reads back.
			XmlUtil.AddAttribute(fXmlDocument, profileElement, "PropertyIndex", profile.PropertyIndex.ToString());
			XmlUtil.AddAttribute(fXmlDocument, profileElement, "ContactIndex", profile.ContactIndex.ToString());
			XmlUtil.AddAttribute(fXmlDocument, profileElement, "TaskIndex", profile.TaskIndex.ToString());
			XmlUtil.AddAttribute(fXmlDocument, profileElement, "DocumentIndex", profile.DocumentIndex.ToString());
			XmlUtil.AddAttribute(fXmlDocument, profileElement, "OwnerID", profile.OwnerIndex.ToString());
			// The basic data adds its child elements before the Profile element is attached to
			// Root.
			profile.BasicData.ConfigureXmlElement(fXmlDocument, profileElement);
			fRootElement.AppendChild(profileElement);

			/* Contacts */
			XmlElement contacts = fXmlDocument.CreateElement("Contacts");
			// Every section element is added even when its list is empty, which leaves an empty
			// section.
			fRootElement.AppendChild(contacts);

			foreach (Contact contact in profile.ContactList.Items)
			{
				XmlElement element = fXmlDocument.CreateElement("Contact");
				// The information manager fills the element first, then ProfileIndex is added. The
				// loader parses that attribute and uses it as the contact's key in the list.
				contact.InformationManager.ConfigureXmlElement(fXmlDocument, element);
				XmlUtil.AddAttribute(fXmlDocument, element, "ProfileIndex", contact.ProfileIndex.ToString());
				contacts.AppendChild(element);
			}

			/* Properties */
			{
				// The nested braces only scope local names; each section is still appended
				// directly to Root, one after the other.
				XmlElement properties = fXmlDocument.CreateElement("Properties");
				fRootElement.AppendChild(properties);

				foreach (Property prop in profile.PropertyList.Items)
				{
					XmlElement element = fXmlDocument.CreateElement("Property");
					prop.InformationManager.ConfigureXmlElement(fXmlDocument, element);
					XmlUtil.AddAttribute(fXmlDocument, element, "ProfileIndex", prop.ProfileIndex.ToString());
					properties.AppendChild(element);
				}

				/* Tasks */
				{
					XmlElement tasks = fXmlDocument.CreateElement("Tasks");
					fRootElement.AppendChild(tasks);
					// Task elements are produced by XmlUtil.WriteTasks instead of inline. The
					// loader expects each Task to carry ProfileIndex and IsRecurring attributes.
					XmlUtil.WriteTasks(fXmlDocument, tasks, profile.TaskList.Items);

					/* Documents */
					{
						XmlElement documents = fXmlDocument.CreateElement("Documents");
						fRootElement.AppendChild(documents);

						foreach (Document document in profile.DocumentList.Items)
						{
							XmlElement element = fXmlDocument.CreateElement("Document");
							document.InformationManager.ConfigureXmlElement(fXmlDocument, element);
							XmlUtil.AddAttribute(fXmlDocument, element, "ProfileIndex", document.ProfileIndex.ToString());
							documents.AppendChild(element);
						}

						/* Equations */
						{
							XmlElement equations = fXmlDocument.CreateElement("Equations");
							fRootElement.AppendChild(equations);

							// Each equation is written as Name and Equation attributes only, which
							// are the two values the loader passes back to the MAOEquation
							// constructor.
							foreach (MAOEquation equation in profile.MAOEquationList)
							{
								XmlElement equationElement = fXmlDocument.CreateElement("MAOEquation");
								XmlUtil.AddAttribute(fXmlDocument, equationElement, "Name", equation.Name);
								XmlUtil.AddAttribute(fXmlDocument, equationElement, "Equation", equation.ExpressionString);
								equations.AppendChild(equationElement);
							}
						}
					}
				}
			}
		}
	}
}
