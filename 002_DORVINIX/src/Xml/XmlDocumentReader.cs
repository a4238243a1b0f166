/*
 * An abstract base that creates an empty XmlDocument in a private field when constructed.
 */
using System.Xml;

namespace DORVINIX.Xml
{
	public abstract class XmlDocumentReader
	{
		XmlDocument fXmlDocument;
		public XmlDocumentReader()
		{
			fXmlDocument = new XmlDocument();
		}
	}
}
