/*
 * Loads the registered profiles from Initialization.xml under the file manager's base path and
 * writes them back when one is saved. The constructor walks the document once with a node reader,
 * using fActiveElement and fActiveProfile as parse state: a Profile element starts a new profile,
 * text under a child element fills the matching field of its Profile information group, and the
 * Profile end tag registers it. Save edits the same XmlDocument kept in memory and rewrites the
 * whole file, so the list and the document's root children must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using DORVINIX.Core;
using DORVINIX.People;

namespace DORVINIX
{
    public class Execution
    {
        public Execution()
        {
            fXmlDocument = new XmlDocument();
            // With no resolver, references to external resources such as a DTD are not fetched
            // while loading.
            fXmlDocument.XmlResolver = null;
            fXmlDocument.Load(Program.FileManager.BasePath + "Initialization.xml");

            XmlNodeReader reader = new XmlNodeReader(fXmlDocument);

            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:

                        fActiveElement = reader.Name;

                        switch (reader.Name)
                        {
                            case "RegisteredProfiles":
                                fRegisteredProfiles = new List<BasicProfileData>();
                                break;

                            case "Profile":
                                fActiveProfile = new BasicProfileData();
                                break;

                            default:

                                fActiveElement = reader.Name;
                                
                                break;
                        }

                        break;

                    case XmlNodeType.Text:

                        // Example: <Age>30</Age> inside a Profile sets the StringValue of that
                        // group's field named Age to "30"; text under an element that matches no
                        // field is dropped.
                        foreach (InformationField field in fActiveProfile.InformationManager.Groups["Profile"].InformationFields)
                        {
                            if (fActiveElement.Equals(field.Name)) field.StringValue = reader.Value;
                        }

                        break;

                    case XmlNodeType.EndElement:

                        switch (reader.Name)
                        {
                            case "Profile":

                                fRegisteredProfiles.Add(fActiveProfile);

                                break;
                        }

                        break;

                    case XmlNodeType.Attribute:

                        break;
                }
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes made through it also change which element
        /// Save removes.
        /// </summary>
        public List<BasicProfileData> RegisteredProfiles
        {
            get { return fRegisteredProfiles; }
        }

        public void Save(BasicProfileData loginProfile )
        {
            // Example: with the list A, B, C, saving B removes the root's second child, appends a
            // new B element, and leaves both the list and the file as A, C, B.
            if (this.fRegisteredProfiles.Contains(loginProfile))
            {
                try
                {
                    // The order of the root's children matches the list order, because the list
                    // moves each saved profile to its end, as the file does.
                    fXmlDocument.DocumentElement.RemoveChild(fXmlDocument.DocumentElement.ChildNodes[fRegisteredProfiles.IndexOf(loginProfile)]);
                }
                catch (Exception)
                {
                }
            }

            XmlElement loginElement = fXmlDocument.CreateElement("Profile");
            // Each field becomes a child element named after the field with its StringValue as
            // text, the same shape the constructor reads back.
            foreach (InformationField field in loginProfile.InformationManager.Groups["Profile"].InformationFields)
            {
                XmlElement fieldElement = fXmlDocument.CreateElement(field.Name);
                XmlText text = fXmlDocument.CreateTextNode(field.StringValue);
                fieldElement.AppendChild(text);
                loginElement.AppendChild(fieldElement);
            }
            // The rewritten profile is appended at the end, so its position changes after each
            // save; a new profile is registered the same way.
            fXmlDocument.DocumentElement.AppendChild(loginElement);
            fRegisteredProfiles.Remove(loginProfile);
            fRegisteredProfiles.Add(loginProfile);
            fXmlDocument.Save(Program.FileManager.BasePath + "Initialization.xml");
        }

        List<BasicProfileData>  fRegisteredProfiles;
        XmlDocument             fXmlDocument;
        BasicProfileData        fActiveProfile;
        string                  fActiveElement;
    }
}
