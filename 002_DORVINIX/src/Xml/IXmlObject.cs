using System.Xml;

namespace DORVINIX.Xml
{
	/// <summary>
	/// Represents an object that can write its contents to XML.
	/// </summary>
	public interface IXmlObject
	{
		/// <summary>
		/// Writes the data of this object to XML.
		/// </summary>
		/// <param name="doc">The XML document which this object is contained within.</param>
		/// <param name="parentElement">The parent element of this object.</param>
		void WriteXmlData(XmlDocument doc, XmlElement parentElement);
	}
}
