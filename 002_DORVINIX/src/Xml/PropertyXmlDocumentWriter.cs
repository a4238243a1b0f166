/*
 * Fills the base writer's XML document with one property. It appends these elements under the
 * root, in order: a Comps element with one Comp child per comp, filled by that comp's information
 * manager; Contacts and Tasks elements, each holding a text list of profile indexes; an Images
 * element with one Image child per file path; and a CostProfile element filled by the property's
 * cost profile.
 */
using System;
using System.Xml;
using Galvevex;

using DORVINIX.RealEstate;
using DORVINIX.People;
using DORVINIX.Tasks;
using DORVINIX.UI;

namespace DORVINIX.Xml
{
	public class PropertyXmlDocumentWriter : XmlDocumentWriter
	{
		public PropertyXmlDocumentWriter(Property property)
			: base()
		{
			// Store Comps
			XmlElement comps = fXmlDocument.CreateElement("Comps");
			fRootElement.AppendChild(comps);
			
			XmlElement compElement;
			foreach(Comp comp in property.CompList)
			{
				compElement = fXmlDocument.CreateElement("Comp");
				
				// The element is filled before it is appended to Comps, and appended elements keep
				// the comp list's order.
				comp.InformationManager.ConfigureXmlElement(fXmlDocument, compElement);
				
				comps.AppendChild(compElement);
			}
			
			XmlElement contacts = fXmlDocument.CreateElement("Contacts");
			fRootElement.AppendChild(contacts);
			
			// Contacts are written as their profile indexes only, so none of a contact's own
			// fields appear here.
			StringList contactIndexList = new StringList();
			foreach(Contact contact in property.ContactList)
			{
				contactIndexList.Add(contact.ProfileIndex.ToString());
			}
			contacts.AppendChild(fXmlDocument.CreateTextNode(contactIndexList.StringRepresentation));
			
			XmlElement tasks = fXmlDocument.CreateElement("Tasks");
			fRootElement.AppendChild(tasks);
			
			StringList taskIndexList = new StringList();
			foreach(Task task in property.TaskList)
			{
				taskIndexList.Add(task.ProfileIndex.ToString());
			}
			tasks.AppendChild(fXmlDocument.CreateTextNode(taskIndexList.ToString()));

			// Store Images
			XmlElement images = fXmlDocument.CreateElement("Images");
			fRootElement.AppendChild(images);
			
            XmlElement imageNode;
            XmlAttribute imageAttribute;
            XmlText imageValue;
            foreach (string imageFile in property.ImageList)
			{
				imageNode = fXmlDocument.CreateElement("Image");

				// The path is stored as a text child of the File attribute, which makes it the
				// attribute's value.
				imageAttribute = fXmlDocument.CreateAttribute("File");

				imageValue = fXmlDocument.CreateTextNode(imageFile);

                imageAttribute.AppendChild(imageValue);
                imageNode.Attributes.Append(imageAttribute);
				images.AppendChild(imageNode);
			}

			// Store Financial
			XmlElement costProfile = fXmlDocument.CreateElement("CostProfile");
			fRootElement.AppendChild(costProfile);
			// The cost profile element is appended first, then filled in place by the cost
			// profile.
			property.CostProfile.ConfigureXmlElement(fXmlDocument, costProfile);
		}
	}
}
