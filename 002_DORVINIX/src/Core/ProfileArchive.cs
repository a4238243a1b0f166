/*
 * Collects XML objects in the order they are archived. Save passes the whole list to a new
 * XmlDocumentWriter's Write method.
 */
using System.Collections.Generic;

using DORVINIX.Xml;

namespace DORVINIX.Core
{
	public class ProfileArchive
	{
		private List<IXmlObject> fXmlObjects;
		public ProfileArchive()
		{
			fXmlObjects = new List<IXmlObject>();
		}
		public void Archive(IXmlObject xmlObject)
		{
			fXmlObjects.Add(xmlObject);
		}
		internal void Save()
		{
			XmlDocumentWriter writer = new XmlDocumentWriter();
			writer.Write(fXmlObjects);
		}
    }
}
