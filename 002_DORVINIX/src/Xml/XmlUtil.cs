using System.Collections.Generic;
using System.Xml;

using DORVINIX.Tasks;

namespace DORVINIX.Xml
{
	/// <summary>
	/// Small helpers shared by the XML writers.
	/// </summary>
	public static class XmlUtil
	{
		/// <summary>
		/// Adds the attribute to the element. A null value adds nothing, so reading the attribute
		/// back with GetAttribute gives null again.
		/// </summary>
		public static void AddAttribute(XmlDocument doc, XmlElement element, string name, string value)
		{
			if (value == null)
				return;

			XmlAttribute attribute = doc.CreateAttribute(name);
			attribute.Value = value;
			element.Attributes.Append(attribute);
		}

		/// <summary>
		/// Each task writes its own "Task" element under the parent, in enumeration order.
		/// </summary>
		public static void WriteTasks(XmlDocument doc, XmlElement parent, IEnumerable<Task> tasks)
		{
			foreach (Task task in tasks)
			{
				task.WriteXmlData(doc, parent);
			}
		}
	}
}
