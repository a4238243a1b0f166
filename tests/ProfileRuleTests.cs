/*
 * Checks InformationManager without the program's windows. One test writes two managers as sibling
 * Item elements of one XML document and loads them into fresh objects. The other feeds typed
 * fields text they cannot hold. The loaded values are read through the objects' own properties, so
 * they show that loading reaches Contact and BasicProfileData as well as the fields.
 */
using System;
using System.Xml;
using DORVINIX.Core;
using DORVINIX.People;
using DORVINIX.Tasks;
using Xunit;

namespace Tests
{
	public class ProfileRuleTests
	{
		[Fact]
		public void LoadsSavedGroupsAndTypedFieldsBackIntoTheirObjects()
		{
			Contact saved = new Contact(ContactTitle.Dr, "Ann", "Lee");
			// The title is changed through its field's text, so Mrs, not the Dr given to the
			// constructor, must come back.
			saved.InformationManager.Groups["Basic"]["Title"].StringValue = "Mrs";
			saved.InformationManager.Groups["Personal"]["Birthdate"].Value = new DateTime(1970, 5, 17, 8, 30, 0);
			InformationGroup family = new InformationGroup("Family");
			family.Add("Spouse", "Bob Lee");
			saved.InformationManager.Add(family);
			BasicProfileData savedData = new BasicProfileData();
			// A negative hash checks that the sign survives the round trip.
			savedData.InformationManager.Groups["Profile"]["PasswordHash"].Value = -123456;
			savedData.InformationManager.Groups["Profile"]["IsPasswordProtected"].Value = true;

			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateElement("Root"));
			// Both managers go into the same document, one Item element each, in this order, which
			// is the order they are read back.
			foreach (InformationManager manager in new InformationManager[] { saved.InformationManager, savedData.InformationManager })
			{
				XmlElement element = doc.CreateElement("Item");
				manager.ConfigureXmlElement(doc, element);
				doc.DocumentElement.AppendChild(element);
			}

			// The objects that load start with other values, so every match below comes from the
			// XML.
			Contact loaded = new Contact(ContactTitle.Mr, string.Empty, string.Empty);
			BasicProfileData loadedData = new BasicProfileData();
			XmlNodeReader reader = new XmlNodeReader(doc);
			// The reader is moved onto the first Item element before the first load.
			reader.ReadToDescendant("Item");
			loaded.InformationManager.LoadXml(reader, "Item");
			// The reader is left on the end tag, so the next item is read next.
			reader.Read();
			Assert.Equal("Item", reader.Name);
			loadedData.InformationManager.LoadXml(reader, "Item");

			Assert.Equal(ContactTitle.Mrs, loaded.Title);
			Assert.Equal("Ann Lee", loaded.FirstName + " " + loaded.LastName);
			Assert.Equal(new DateTime(1970, 5, 17, 8, 30, 0), loaded.Birthdate);
			Assert.Equal("Bob Lee", loaded.InformationManager.Groups["Family"]["Spouse"].Value);
			Assert.Equal(-123456, loadedData.PasswordHash);
			Assert.True(loadedData.IsPasswordProtected);
		}

		[Fact]
		public void RefusesTextItsFieldCannotHoldAndKeepsTheValue()
		{
			// Fields and refused strings pair by index. The int and enum fields appear twice so
			// each can be tried with two kinds of bad text, and 99999999999 lies beyond int's
			// maximum of 2,147,483,647.
			InformationField[] fields = new InformationField[]
			{
				new IntInformationField("G", "Int", 7),
				new IntInformationField("G", "Int", 7),
				new BoolInformationField("G", "Bool", true),
				new EnumInformationField(typeof(ContactTitle), "G", "Title", ContactTitle.Ms),
				new EnumInformationField(typeof(ContactTitle), "G", "Title", ContactTitle.Ms),
				new TaskPriorityInformationField("G", "Priority", Priority.High),
				new DateTimeInformationField("G", "Date", new DateTime(2000, 1, 2))
			};
			string[] refused = new string[] { "7x", "99999999999", "yes", "Sir", "42", "Urgent", "soon" };

			for (int i = 0; i < fields.Length; i++)
			{
				object before = fields[i].Value;
				bool changed = false;
				// The flag shows whether a refusal raises ValueChanged.
				fields[i].ValueChanged += delegate { changed = true; };
				Assert.False(fields[i].AcceptsStringValue(refused[i]), refused[i]);
				Assert.Equal(before, fields[i].Value);
				Assert.False(changed);
			}
			// Accepting text only checks it: -3 is accepted, but the value stays 7.
			Assert.True(fields[0].AcceptsStringValue("-3"));
			Assert.Equal(7, fields[0].Value);
		}
	}
}
