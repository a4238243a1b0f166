/*
 * Fills a property from its saved XML file, doing nothing if the file does not exist. A node
 * reader walks the document; element names pick a handler, text nodes are read as task index
 * lists, and reading stops at the end of Root.
 */
using System;
using System.Xml;
using DORVINIX.RealEstate;
using DORVINIX.Tasks;
using Galvevex;

namespace DORVINIX.Xml {
	public static class XmlPropertyLoader {
		public static void LoadProperty(Property p) {
			XmlDocument xdoc = new XmlDocument();
			xdoc.XmlResolver = null;
			string xfilepath = Program.FileManager.GetPropertyFilePath(p);
			if (!System.IO.File.Exists(xfilepath))
				return;

			xdoc.Load(xfilepath);
			XmlNodeReader reader = new XmlNodeReader(xdoc);

			while (reader.Read()) {
				switch (reader.NodeType) {
					case XmlNodeType.Element:
						switch (reader.Name) {
							case "CostProfile":
								p.CostProfile.LoadXml(reader);
								// After loading, the property keeps the first cost group in place
								// of the loaded profile, so there must be at least one group. That
								// group becomes the root and has no parent.
								p.CostProfile = p.CostProfile.CostGroups[0];
								p.CostProfile.Parent = null;
								break;
							case "Image":
								p.ImageList.Add(reader.GetAttribute(0));
								break;
							case "Contacts":
								// The content is a list of indices into the active user's contact
								// list; a non-numeric or out-of-range index throws.
								StringList contactIndexList = StringList.Parse(reader.ReadElementContentAsString());
								foreach (string index in contactIndexList) {
									p.ContactList.Add(Program.ActiveUserProfile.ContactList[int.Parse(index)]);
								}
								break;
                            case "Comp":
                                // The Comp starts with placeholder values that LoadXml then
                                // overwrites from the "Comp" element.
                                Comp c = new Comp(string.Empty, 0, DateTime.Today);
                                c.InformationManager.LoadXml(reader, "Comp");
                                p.CompList.Add(c);
                                break;
						}
						break;
					case XmlNodeType.Text:
						// Any text node not consumed by an element handler reaches this case and
						// is parsed as task indices.
						StringList taskIndexList = StringList.Parse(reader.Value);
						foreach (string index in taskIndexList) {
							p.TaskList.Add(Program.ActiveUserProfile.TaskList[int.Parse(index)]);
						}
						break;
					case XmlNodeType.EndElement:
						if (reader.Name == "Root")
							return;
						break;
				}
			}
		}
	}
}
