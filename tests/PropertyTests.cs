/*
 * Drives the running program to check properties: new properties and their information fields,
 * opening and closing against the property file, the cost tree with its edits, printing and find,
 * and the Edit menu on information cells. Most tests call Start to log in with no property open
 * and close what they opened, because they share one RunningProgram and its profile. An action
 * that opens a modal dialog is started with Begin, answered, then passed to End. Helpers that
 * touch controls run inside Do or Get. A few tests build Property objects directly inside Get to
 * check their fields and file without the windows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DORVINIX;
using DORVINIX.Controls;
using DORVINIX.Controls.Navigation;
using DORVINIX.Core;
using DORVINIX.Finance;
using DORVINIX.Finance.Controls;
using DORVINIX.RealEstate;
using DORVINIX.Xml;
using Xunit;

namespace Tests
{
	[Collection("Program")]
	public class PropertyTests
	{
		RunningProgram fProgram;

		public PropertyTests(RunningProgram program)
		{
			fProgram = program;
		}

		[Fact]
		public void NewPropertyTakesItsFieldsAndGroups()
		{
			Start();
			Property p = NewProperty("12 Elm St");
			// A property with no groups is listed under Unspecified.
			Assert.NotNull(Node("Properties", "Unspecified", "12 Elm St"));
			TypeInto("Location", "City", "Springfield");
			TypeInto("Structure", "Bedrooms", "3");
			// The string holds a single backslash, Area\North, which nests North under Area, and
			// the property's node must move there.
			TypeInto("Basic", "Groups", "Area\\North");
			Assert.Equal("12 Elm St Springfield 3", fProgram.Get(delegate { return p.Address.StreetAddress + " " + p.Address.City + " " + p.Bedrooms; }));
			// Setting Address must write back into the Location fields.
			fProgram.Do(delegate { p.Address = new Address("IL", "Shelbyville", "12 Elm St", "62565"); });
			Assert.Equal("Shelbyville", fProgram.Get(delegate { return p.InformationManager.Groups["Location"]["City"].StringValue; }));
			Assert.NotNull(Node("Properties", "Area", "North", "12 Elm St"));
			Property next = NewProperty("14 Elm St");
			// The newest property becomes the information panel's object.
			Assert.Same(next, fProgram.Get(delegate { return Program.ControlManager.InformationPanel.Object; }));
		}

		[Fact]
		public void ClosedPropertyIsReloadedFromItsFile()
		{
			Start();
			Property p = NewProperty("7 Oak Ave");
			// The comp, contact and task below are added while the property is open, so they
			// belong to it.
			Open("7 Oak Ave");
			IAsyncResult started = fProgram.Begin(delegate { Program.UIManager.NewComp(); });
			Type("NewCompForm", "fOkButton", "fStreetAddressBox", "9 Comp Rd", "fSellPriceBox", "150000");
			fProgram.End(started);
			started = fProgram.Begin(delegate { Program.UIManager.NewContact(); });
			fProgram.Answer("NewContactForm", "fOkButton", "fFirstNameBox", "Ann", "fLastNameBox", "Oakes");
			fProgram.End(started);
			started = fProgram.Begin(delegate { Program.UIManager.NewTask(); });
			fProgram.Answer("NewStringForm", "fOkButton", "fTextBox", "Inspect Oak");
			fProgram.End(started);

			string image = Path.Combine(Path.GetTempPath(), "oak" + Guid.NewGuid().ToString("N") + ".png");
			using (Bitmap bitmap = new Bitmap(4, 4))
				bitmap.Save(image, ImageFormat.Png);
			// A copy under a second name gives two image files with the same content, and both are
			// expected as thumbnails.
			File.Copy(image, image + ".png");
			ImageGroupTreeNode images = (ImageGroupTreeNode)Node("Images");
			fProgram.Click(images);
			foreach (string file in new string[] { image, image + ".png" })
			{
				started = fProgram.Begin(delegate { RunningProgram.Item(Program.MainForm, "Load Image").PerformClick(); });
				fProgram.AnswerFileDialog(file);
				fProgram.End(started);
			}
			Control[] thumbnails = fProgram.Get(delegate
			{
				Control[] panels = new Control[images.MainWindowManager.Control.Controls.Count];
				images.MainWindowManager.Control.Controls.CopyTo(panels, 0);
				return panels;
			});
			Assert.Equal(2, thumbnails.Length);

			fProgram.Click(Node("Costs"));
			AddCost("Add Group", fProgram.Get(delegate { return p.CostProfile; }), "Repairs", null);
			AddCost("Add Cost", fProgram.Get(delegate { return p.CostProfile.CostGroups[0]; }), "Roof", "1200");
			// Closing must dispose the thumbnails, write the property's file named by its
			// ProfileIndex and empty its lists, so reopening has to read everything back.
			Close();
			Assert.True(fProgram.Get(delegate { return thumbnails[0].IsDisposed && thumbnails[1].IsDisposed; }));
			Assert.True(File.Exists(Path.Combine(PropertiesFolder(), p.ProfileIndex + ".xml")));
			Assert.Equal(0, fProgram.Get(delegate { return p.CompList.Count + p.ContactList.Count + p.TaskList.Count + p.ImageList.Count; }));

			Open("7 Oak Ave");
			// The reopened values are checked in one string, and the total prints as 1200.00, with
			// no symbol or separators.
			Assert.Equal("9 Comp Rd 150000 Oakes Inspect Oak " + image + " Repairs Roof 1200.00", fProgram.Get(delegate
			{
				CostGroup repairs = p.CostProfile.CostGroups[0];
				return p.CompList[0].Address.StreetAddress + " " + p.CompList[0].SellPrice + " " + p.ContactList[0].LastName + " "
					+ p.TaskList[0].Name + " " + p.ImageList[0] + " " + repairs.Name + " " + repairs[0].Name + " " + p.CostProfile.GetTotal();
			}));
			Assert.NotNull(Node("Comps", "Unspecified", "9 Comp Rd"));
			Close();
		}

		[Fact]
		public void CostTreeKeepsItsTotalsThroughEdits()
		{
			Start();
			Property p = NewProperty("3 Cost Ln");
			Open("3 Cost Ln");
			fProgram.Click(Node("Costs"));
			CostGroup root = fProgram.Get(delegate { return p.CostProfile; });
			// Shown with nothing selected, the costs select their root, so a group goes into it.
			AddCost("Add Group", null, "Labor", null);
			CostGroup labor = fProgram.Get(delegate { return root.CostGroups[0]; });
			// The amount is given with symbol and separator, the same form Totals reads from the
			// nodes.
			AddCost("Add Cost", labor, "Paint", "$1,234.50");
			Cost paint = fProgram.Get(delegate { return labor[0]; });
			Assert.Equal("$1,234.50 $1,234.50", Totals(root, labor));

			Select(paint);
			// The editor is opened through the Edit item whose text has spaces around it.
			fProgram.Do(delegate { RunningProgram.Item(Program.MainForm, "  Edit  ").PerformClick(); });
			// Bad text brings a message box, so saving runs through Begin and ends after the
			// answer.
			IAsyncResult started = fProgram.Begin(delegate { SaveCost("abc"); });
			Assert.Contains("'abc' is not properly formatted", fProgram.AnswerMessage(DialogResult.OK));
			fProgram.End(started);
			fProgram.Do(delegate { SaveCost("12"); });
			Assert.Equal("$12.00 $12.00", Totals(root, labor));

			// Pasting a copy of paint into root gives root 12 + 12 = $24.00 with labor at $12.00.
			// Cutting paint leaves $12.00 and $0.00, and pasting it into labor restores $24.00 and
			// $12.00.
			Select(paint);
			Edit("Copy");
			Select(root);
			Edit("Paste");
			Assert.Equal("$24.00 $12.00", Totals(root, labor));
			Select(paint);
			Edit("Cut");
			Assert.Equal("$12.00 $0.00", Totals(root, labor));
			Select(labor);
			Edit("Paste");
			Assert.Equal("$24.00 $12.00", Totals(root, labor));
			// Delete asks for confirmation, and after Yes, $12.00 has gone from root.
			started = fProgram.Begin(delegate { Edit("Delete"); });
			fProgram.AnswerMessage(DialogResult.Yes);
			fProgram.End(started);
			Assert.Equal("$12.00", Totals(root));
			Close();
		}

		[Fact]
		public void ReopenedPropertyShowsItsNewCostRootSelected()
		{
			Start();
			Property p = NewProperty("6 Reopen Rd");
			Open("6 Reopen Rd");
			fProgram.Click(Node("Costs"));
			// With nothing selected, the cost goes straight into the root.
			AddCost("Add Cost", null, "Fee", "10");
			// The cost is left selected when the property closes, which the check after reopening
			// depends on.
			Select(fProgram.Get(delegate { return p.CostProfile[0]; }));
			Close();

			Open("6 Reopen Rd");
			fProgram.Click(Node("Costs"));
			// Mono kept the closed property's cost selected, so it was shown and edited instead.
			Assert.Same(fProgram.Get(delegate { return p.CostProfile; }), fProgram.Get(delegate { return CostControl().CostTreeView.SelectedNode.Tag; }));
			Close();
		}

		[Fact]
		public void CostCutPasteAndEditorKeepTheEditMenuOnTheSelectedItem()
		{
			Start();
			Property p = NewProperty("8 Cut Ct");
			Open("8 Cut Ct");
			fProgram.Click(Node("Costs"));
			CostGroup root = fProgram.Get(delegate { return p.CostProfile; });
			AddCost("Add Group", null, "Repairs", null);
			CostGroup repairs = fProgram.Get(delegate { return root.CostGroups[0]; });
			AddCost("Add Cost", repairs, "Roof", "100");
			AddCost("Add Group", root, "Labor", null);
			CostGroup labor = fProgram.Get(delegate { return root.CostGroups[1]; });

			// Removing the cut cost selects the next node, Labor, which offers Paste.
			Select(fProgram.Get(delegate { return repairs[0]; }));
			Edit("Cut");
			Edit("Paste");
			// Roof moves from Repairs to Labor, giving root $100.00, Repairs $0.00 and Labor
			// $100.00.
			Assert.Equal("$100.00 $0.00 $100.00", Totals(root, repairs, labor));

			// Removing the cut group selects the next node, a cost, where Paste would throw.
			AddCost("Add Cost", root, "Fee", "10");
			Select(labor);
			Edit("Cut");
			// With a cost selected, Paste is disabled.
			Assert.False(fProgram.Get(delegate { return RunningProgram.MenuItem("Edit", "Paste").Enabled; }));
			Select(root);
			Edit("Paste");
			CostGroup pasted = fProgram.Get(delegate { return root.CostGroups[1]; });
			// Root's $110.00 is the pasted Labor's $100.00 plus Fee's $10.00, and the pasted group
			// is a new object in the second group place.
			Assert.Equal("$110.00 $100.00", Totals(root, pasted));
			// Removing a cut group that a group follows selects that group, which offers Paste.
			Select(repairs);
			Edit("Cut");
			Edit("Paste");
			Assert.Equal("Repairs", fProgram.Get(delegate { return pasted.CostGroups[0].Name; }));

			// Save and Cancel of the editor give the Edit menu back from the name box to the cost.
			Cost fee = fProgram.Get(delegate { return root[0]; });
			// The loop runs once with Save and once with Cancel.
			foreach (string button in new string[] { "fSaveButton", "fCancelButton" })
			{
				Select(fee);
				fProgram.Do(delegate
				{
					RunningProgram.Item(Program.MainForm, "  Edit  ").PerformClick();
					Control name = RunningProgram.Control(CostControl(), "fNameBox");
					RunningProgram.Press(name, name.ClientRectangle, 1);
					Assert.True(RunningProgram.MenuItem("Edit", "Select All").Enabled, "the name box is not the Edit menu's target");
					// A click on the button takes the focus from the name box, then presses it.
					Button press = (Button)RunningProgram.Control(CostControl(), button);
					press.Focus();
					press.PerformClick();
				});
				// Delete asking about Fee shows that the Edit menu targets the cost again, and No
				// keeps Fee for the next round.
				IAsyncResult started = fProgram.Begin(delegate { Edit("Delete"); });
				Assert.Contains("delete the Cost 'Fee'", fProgram.AnswerMessage(DialogResult.No));
				fProgram.End(started);
			}
			Close();
		}

		[Fact]
		public void PrintsACostGroupWithItsGroupsCostsAndTotal()
		{
			Start();
			Property p = NewProperty("4 Print Pl");
			Open("4 Print Pl");
			fProgram.Click(Node("Costs"));
			AddCost("Add Group", null, "Rehab", null);
			CostGroup rehab = fProgram.Get(delegate { return p.CostProfile.CostGroups[0]; });
			AddCost("Add Group", rehab, "Kitchen", null);
			AddCost("Add Cost", fProgram.Get(delegate { return rehab.CostGroups[0]; }), "Cabinets", "300");
			AddCost("Add Cost", rehab, "Permit", "45");
			Select(rehab);
			// Ctrl+P on the tree asks for the same print; the menu belongs to the node, not the tree.
			IAsyncResult pressed = fProgram.Begin(delegate
			{
				CostTreeView tree = CostControl().CostTreeView;
				// ProcessCmdKey is nonpublic, so reflection calls it on the tree with a message
				// for the tree's handle and Ctrl+P.
				typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree,
					new object[] { Message.Create(tree.Handle, 0x100, IntPtr.Zero, IntPtr.Zero), Keys.Control | Keys.P });
			});
			// The header prompt shows that the key reached the print, and the prompt is cancelled
			// here.
			Assert.Equal("Document Header Text", fProgram.Dialog("NewStringForm").Text);
			fProgram.Answer("NewStringForm", "fCancelButton");
			fProgram.End(pressed);
			List<string> before = RunningProgram.Pdfs();
			// This time the print is taken from the group's own context menu and given a header.
			IAsyncResult started = fProgram.Begin(delegate { RunningProgram.Item(CostControl().CostTreeView.CostGroupMenuStrip, "Print").PerformClick(); });
			fProgram.AnswerPrint("Sheet of costs");
			fProgram.End(started);

			string printed = RunningProgram.NewPdfText(before);
			int at = 0;
			// The text comes a column at a time: the names in tree order, then their amounts.
			foreach (string text in new string[] { "Sheet of costs", "Rehab", "Kitchen", "Cabinets", "Permit", "$345.00", "$300.00", "$300.00", "$45.00" })
				Assert.True((at = printed.IndexOf(text, at)) >= 0, text + " is not in order in: " + printed);
			Close();
		}

		[Fact]
		public void FindSelectsTheFirstNameBelowTheGroupInTreeOrderOrKeepsTheSelection()
		{
			Start();
			Property p = NewProperty("2 Find Way");
			Open("2 Find Way");
			fProgram.Click(Node("Costs"));
			CostGroup root = fProgram.Get(delegate { return p.CostProfile; });
			// Cabinet deposit sits directly in root, and Oak Cabinets two levels down, in Rehab
			// then Kitchen.
			AddCost("Add Cost", null, "Cabinet deposit", "50");
			AddCost("Add Group", root, "Rehab", null);
			AddCost("Add Group", fProgram.Get(delegate { return root.CostGroups[0]; }), "Kitchen", null);
			AddCost("Add Cost", fProgram.Get(delegate { return root.CostGroups[0].CostGroups[0]; }), "Oak Cabinets", "300");

			// The tree shows a group's groups above its costs, so the cost two levels down comes first.
			Select(root);
			// The upper-case CABINET must match Oak Cabinets, so the search ignores case.
			fProgram.End(Find("CABINET"));
			// The found cost must be selected and shown in the editor's name label, and Find... is
			// disabled while a cost is selected.
			Assert.Equal("Oak Cabinets Oak Cabinets False", fProgram.Get(delegate
			{
				return ((Cost)CostControl().CostTreeView.SelectedNode.Tag).Name + " " + RunningProgram.Control(CostControl(), "fNameLabel").Text
					+ " " + RunningProgram.MenuItem("Edit", "Find...").Enabled;
			}));

			Select(root);
			IAsyncResult started = Find("plumbing");
			// With no match a message appears and root stays selected.
			Assert.Contains("has a name containing 'plumbing'", fProgram.AnswerMessage(DialogResult.OK));
			fProgram.End(started);
			Assert.Same(root, fProgram.Get(delegate { return CostControl().CostTreeView.SelectedNode.Tag; }));
			Close();
		}

		[Fact]
		public void OnlyACostGroupWithAParentOffersCutAndDelete()
		{
			Start();
			Property p = NewProperty("9 Root Rd");
			Open("9 Root Rd");
			fProgram.Click(Node("Costs"));
			AddCost("Add Group", null, "Rehab", null);
			// The second time round the costs are read back from the property's file.
			for (int round = 0; round < 2; round++)
			{
				if (round == 1)
				{
					Close();
					Open("9 Root Rd");
					fProgram.Click(Node("Costs"));
				}
				// The root and its Rehab group are checked in turn.
				foreach (CostGroup group in fProgram.Get(delegate { return new CostGroup[] { p.CostProfile, p.CostProfile.CostGroups[0] }; }))
				{
					Select(group);
					// Only Rehab, which has a parent, may be cut or deleted, while Copy is enabled
					// for both.
					bool subGroup = group.Name == "Rehab";
					Assert.Equal(subGroup + " " + subGroup + " True", fProgram.Get(delegate
					{
						foreach (string item in new string[] { "Cut", "Delete", "Copy" })
							Assert.Equal(RunningProgram.MenuItem("Edit", item).Enabled, RunningProgram.Item(CostControl().CostTreeView.CostGroupMenuStrip, item).Enabled);
						return RunningProgram.MenuItem("Edit", "Cut").Enabled + " " + RunningProgram.MenuItem("Edit", "Delete").Enabled + " "
							+ RunningProgram.MenuItem("Edit", "Copy").Enabled;
					}));
				}
			}
			Close();
		}

		[Fact]
		public void EditCommandsWorkOnAnInformationCell()
		{
			Start();
			Property p = NewProperty("5 Copy Ct");
			// ClickCell also checks that the clicked cell becomes the Edit menu's target.
			ClickCell("Location", "Street Address");
			Edit("Copy");
			ClickCell("Location", "City");
			// Paste puts the street address into City, then Cut empties City and keeps the text
			// for State.
			Edit("Paste");
			Assert.Equal("5 Copy Ct", fProgram.Get(delegate { return p.Address.City; }));
			Edit("Cut");
			Assert.Equal("", fProgram.Get(delegate { return p.Address.City; }));
			ClickCell("Location", "State");
			Edit("Paste");
			Assert.Equal("5 Copy Ct", fProgram.Get(delegate { return p.Address.State; }));
			// Delete empties the field.
			Edit("Delete");
			Assert.Equal("", fProgram.Get(delegate { return p.Address.State; }));
		}

		[Fact]
		public void InformationFieldsAreRenamedShownAndDeletedByTheirRows()
		{
			Start();
			Property p = NewProperty("4 Row Rd");
			InformationManager info = fProgram.Get(delegate { return p.InformationManager; });
			// Basement's value is empty, as House Code's is: the row's own field takes the name.
			TypeInto("Structure", "Basement", 0, "Cellar");
			// Cellar takes Basement's place, last in the Structure group.
			Assert.Equal("House Code,Square Footage,Bedrooms,Bathrooms,Cellar", FieldNames(info, "Structure"));

			TypeInto("Basic", "Groups", "Area\\North,Lake");
			// The cell must show the same text as the field after two groups are typed.
			Assert.Equal(fProgram.Get(delegate { return info.Groups["Basic"]["Groups"].StringValue; }), fProgram.Get(delegate { return ValueCell("Basic", "Groups").Value; }));

			DeleteRow("Location", "Zip Code");
			// A null field types into the new row, and Lot is added after the fields left once Zip
			// Code is gone.
			TypeInto("Location", null, 0, "Lot");
			Assert.Equal("Street Address,City,State,School District,Lot", FieldNames(info, "Location"));
			DeleteRow("Location", "Lot");
			Assert.Equal("Street Address,City,State,School District", FieldNames(info, "Location"));
		}

		[Fact]
		public void PropertyFieldsWriteIntoTheProperty()
		{
			Start();
			// Setting Name also renames the cost profile to New Costs. The text A\B,C gives two
			// groups with paths A\B and C, and the other fields set the zip code, school district,
			// square footage and bathrooms.
			Assert.Equal("New New Costs A\\B|C 78701 Rural 1200 2", fProgram.Get(delegate
			{
				Property p = new Property("Old");
				InformationManager info = p.InformationManager;
				info.Groups["Basic"]["Name"].StringValue = "New";
				info.Groups["Basic"]["Groups"].StringValue = "A\\B,C";
				info.Groups["Location"]["Zip Code"].StringValue = "78701";
				info.Groups["Location"]["School District"].StringValue = "Rural";
				info.Groups["Structure"]["Square Footage"].StringValue = "1200";
				info.Groups["Structure"]["Bathrooms"].StringValue = "2";
				return p.Name + " " + p.CostProfile.Name + " " + p.GroupManager.Groups[0].PathToLeaf + "|" + p.GroupManager.Groups[1].PathToLeaf
					+ " " + p.Address.ZipCode + " " + p.SchoolDistrict + " " + p.SquareFootage + " " + p.Bathrooms;
			}));
		}

		[Fact]
		public void PropertyFileKeepsEveryCompImageAndEmptyCostGroup()
		{
			Start();
			Assert.Equal("2 B St 200 a.png,b.png Empty 5.00", fProgram.Get(delegate
			{
				Property p = new Property("Round Trip");
				// The file is named by ProfileIndex, so 1000 keeps it apart from properties made
				// by other tests.
				p.ProfileIndex = 1000;
				p.CompList.Add(new Comp("A St", 100, DateTime.Today));
				p.CompList.Add(new Comp("B St", 200, DateTime.Today));
				p.ImageList.Add("a.png");
				p.ImageList.Add("b.png");
				p.CostProfile.Add(new CostGroup("Empty", p.CostProfile));
				Cost fee = new Cost("Fee", null);
				fee.Amount = new MoneyAmount(500);
				p.CostProfile.Add(fee);
				string folder = PropertiesFolder();
				// The folder is deleted afterwards only if it was made here.
				bool made = !Directory.Exists(folder);
				Directory.CreateDirectory(folder);
				new PropertyXmlDocumentWriter(p).XmlDocument.Save(Program.FileManager.GetPropertyFilePath(p));

				// A fresh property with the same index is filled from the file.
				Property loaded = new Property("Round Trip");
				loaded.ProfileIndex = 1000;
				XmlPropertyLoader.LoadProperty(loaded);
				if (made)
					Directory.Delete(folder, true);
				// Expected are two comps, the second's street and price, both images, the empty
				// group, and the fee's 500 cents shown as 5.00.
				return loaded.CompList.Count + " " + loaded.CompList[1].Address.StreetAddress + " " + loaded.CompList[1].SellPrice + " "
					+ string.Join(",", loaded.ImageList.ToArray()) + " " + loaded.CostProfile.CostGroups[0].Name + " " + loaded.CostProfile[0].Amount;
			}));
		}

		[Fact]
		public void ColumnMenuHidesAColumnOfTheGroupGrid()
		{
			Start();
			NewProperty("8 Column Rd");
			PropertyGroupTreeNode properties = (PropertyGroupTreeNode)Node("Properties");
			fProgram.Click(properties);
			Assert.Equal("False True", fProgram.Get(delegate
			{
				// The first click hides City and the second shows it again, leaving the grid as it
				// was.
				ToolStripItem city = properties.DataGridControl.ColumnManager.VisibilityMenuStrip.Items["City"];
				city.PerformClick();
				bool hidden = properties.DataGridControl.DataGridView.Columns["City"].Visible;
				city.PerformClick();
				return hidden + " " + properties.DataGridControl.DataGridView.Columns["City"].Visible;
			}));
		}

		/// <summary>
		/// Returns the active profile's property with that name, or null.
		/// </summary>
		private Property NewProperty(string address)
		{
			IAsyncResult started = fProgram.Begin(delegate { Program.UIManager.NewProperty(); });
			fProgram.Answer("NewStringForm", "fOkButton", "fTextBox", address);
			fProgram.End(started);
			return fProgram.Get(delegate
			{
				foreach (Property p in Program.ActiveUserProfile.PropertyList.Items)
					if (p.Name == address)
						return p;
				return null;
			});
		}

		private string PropertiesFolder()
		{
			// The active profile's Properties folder inside the program's folder.
			return Path.Combine(fProgram.Folder, "Profiles/" + fProgram.Get(delegate { return Program.ActiveUserProfile.BasicData.ProfileName; }) + "/Properties");
		}

		/// <summary>
		/// Logs in with no property open.
		/// </summary>
		private void Start()
		{
			fProgram.LogIn();
			// A property left open by an earlier test is closed.
			if (fProgram.Get(delegate { return Program.ActiveUserProfile.ActiveProperty != null; }))
				Close();
		}

		private void Open(string name)
		{
			TreeNode node = Node("Properties", "Unspecified", name);
			// Two presses on the node's bounds, a double click, open the property.
			fProgram.Do(delegate { RunningProgram.Press(node.TreeView, node.Bounds, 2); });
		}

		private void Close()
		{
			// Closes through the Close item of the left title tool strip.
			fProgram.Do(delegate { RunningProgram.Item(Program.MainForm.MainPanel.LeftTitleToolStrip, "Close").PerformClick(); });
		}

		/// <summary>
		/// Types into the named boxes of the dialog a key at a time (Mono's number box drops the
		/// first change of its text) and presses the button.
		/// </summary>
		private void Type(string dialogType, string button, params string[] namesAndTexts)
		{
			Form dialog = fProgram.Dialog(dialogType);
			fProgram.Do(delegate
			{
				// Each box gets its text one character longer at a time, so 150000 goes in as 1,
				// 15, 150, 1500, 15000 and 150000.
				for (int i = 0; i < namesAndTexts.Length; i += 2)
					for (int typed = 1; typed <= namesAndTexts[i + 1].Length; typed++)
						RunningProgram.Control(dialog, namesAndTexts[i]).Text = namesAndTexts[i + 1].Substring(0, typed);
				((Button)RunningProgram.Control(dialog, button)).PerformClick();
			});
		}

		/// <summary>
		/// Selects the group in the cost tree, presses the tool strip button and saves the new
		/// item's name and amount.
		/// </summary>
		private void AddCost(string button, CostGroup parent, string name, string amount)
		{
			// With a null parent, the current selection decides where the item goes.
			if (parent != null)
				Select(parent);
			fProgram.Do(delegate
			{
				// The button, the name and the save all happen in one Do, so the editor is filled
				// while the item is new.
				RunningProgram.Item(Program.MainForm, button).PerformClick();
				RunningProgram.Control(CostControl(), "fNameBox").Text = name;
				SaveCost(amount);
			});
		}

		private static void SaveCost(string amount)
		{
			// A null amount leaves the amount box as it is, as for a group.
			if (amount != null)
				RunningProgram.Control(CostControl(), "fAmountBox").Text = amount;
			((Button)RunningProgram.Control(CostControl(), "fSaveButton")).PerformClick();
		}

		/// <summary>
		/// Selects the node of the cost or group, as mouse presses on empty space and on the node do.
		/// </summary>
		private void Select(object costOrGroup)
		{
			fProgram.Do(delegate
			{
				CostTreeView tree = CostControl().CostTreeView;
				// Clearing first makes the assignment a change even when the node is already
				// selected.
				tree.SelectedNode = null;
				tree.SelectedNode = RunningProgram.FindByTag(tree.Nodes, costOrGroup);
			});
		}

		/// <summary>
		/// Each group's total as its cost tree node shows it.
		/// </summary>
		private string Totals(params CostGroup[] groups)
		{
			return fProgram.Get(delegate
			{
				string totals = string.Empty;
				foreach (CostGroup group in groups)
				{
					// A node reads as a name and then a total, for example "Labor $12.00". The
					// check ties that text to GetTotal, and the last word is returned.
					string text = RunningProgram.FindByTag(CostControl().CostTreeView.Nodes, group).Text;
					Assert.EndsWith(" " + group.GetTotal().ToString(true, true), text);
					totals += (totals.Length > 0 ? " " : string.Empty) + text.Substring(text.LastIndexOf(' ') + 1);
				}
				return totals;
			});
		}

		private static CostConfigurationControl CostControl()
		{
			// The cost control is found by name among the main form's controls.
			return (CostConfigurationControl)RunningProgram.Control(Program.MainForm, "CostConfigurationControl");
		}

		/// <summary>
		/// Presses the item of the main Edit menu, which must be enabled, on the UI thread (a cut
		/// or paste on another thread could hang the cost tree while it was painted).
		/// </summary>
		private void Edit(string item)
		{
			fProgram.Do(delegate
			{
				ToolStripItem command = RunningProgram.MenuItem("Edit", item);
				// A disabled item fails the test instead of being clicked.
				Assert.True(command.Enabled, item + " is disabled");
				command.PerformClick();
			});
		}

		/// <summary>
		/// Presses Edit > Find... and answers the name; End waits for the find.
		/// </summary>
		private IAsyncResult Find(string name)
		{
			IAsyncResult started = fProgram.Begin(delegate { Edit("Find..."); });
			fProgram.Answer("NewStringForm", "fOkButton", "fTextBox", name);
			// The result is returned unended so the caller can answer a not-found message before
			// End.
			return started;
		}

		/// <summary>
		/// Types the text into the value cell of the field and ends the edit.
		/// </summary>
		private void TypeInto(string group, string field, string text)
		{
			// Column 1 holds the value.
			TypeInto(group, field, 1, text);
		}

		/// <summary>
		/// Types the text into the cell of the column in the field's row (the new row for a null
		/// field) and ends the edit.
		/// </summary>
		private void TypeInto(string group, string field, int column, string text)
		{
			fProgram.Do(delegate
			{
				// Takes the value cell's row and moves to the wanted column, 0 for the field's
				// name.
				DataGridViewCell cell = ValueCell(group, field).OwningRow.Cells[column];
				cell.DataGridView.CurrentCell = cell;
				cell.DataGridView.BeginEdit(true);
				cell.DataGridView.EditingControl.Text = text;
				cell.DataGridView.EndEdit();
			});
		}

		private void ClickCell(string group, string field)
		{
			fProgram.Do(delegate
			{
				DataGridViewCell cell = ValueCell(group, field);
				// A single press on the value cell's displayed rectangle.
				RunningProgram.Press(cell.DataGridView, cell.DataGridView.GetCellDisplayRectangle(1, cell.RowIndex, false), 1);
				Assert.Same(cell, Program.UIManager.DataGridViewTextBoxCellUIObject.TextBoxCell);
			});
		}

		/// <summary>
		/// The value cell of the field (of the new row for a null field), on its group's tab of the
		/// information panel, which is selected.
		/// </summary>
		private static DataGridViewCell ValueCell(string group, string field)
		{
			InformationPanel panel = Program.ControlManager.InformationPanel;
			TabControl tabs = (TabControl)panel.Controls[0];
			// The group's tab is selected first, and the rows are then read from the panel's
			// active grid.
			tabs.SelectedTab = tabs.TabPages[group];
			foreach (DataGridViewRow row in panel.ActiveDataGridView.Rows)
				if (Equals(field, row.Cells[0].Value))
					return row.Cells[1];
			return null;
		}

		/// <summary>
		/// Clicks the row header of the field's row and deletes the row with Edit > Delete, which
		/// must ask for the field.
		/// </summary>
		private void DeleteRow(string group, string field)
		{
			fProgram.Do(delegate
			{
				DataGridViewCell cell = ValueCell(group, field);
				Rectangle row = cell.DataGridView.GetRowDisplayRectangle(cell.RowIndex, false);
				// The press covers only the row header, RowHeadersWidth wide at the row's left
				// edge.
				RunningProgram.Press(cell.DataGridView, new Rectangle(row.X, row.Y, cell.DataGridView.RowHeadersWidth, row.Height), 1);
			});
			IAsyncResult started = fProgram.Begin(delegate { Edit("Delete"); });
			// Yes confirms the delete.
			Assert.Contains("delete the selected field?", fProgram.AnswerMessage(DialogResult.Yes));
			fProgram.End(started);
		}

		/// <summary>
		/// The names of the group's fields, in order.
		/// </summary>
		private string FieldNames(InformationManager info, string group)
		{
			return fProgram.Get(delegate
			{
				List<string> names = new List<string>();
				// The names are read inside Get, in the group's own order.
				foreach (InformationField field in info.Groups[group].InformationFields)
					names.Add(field.Name);
				return string.Join(",", names.ToArray());
			});
		}

		/// <summary>
		/// The node of the active navigation tree at the path of node texts.
		/// </summary>
		private TreeNode Node(params string[] path)
		{
			return fProgram.Get(delegate
			{
				TreeNodeCollection nodes = Program.ControlManager.ActiveNavigationTree.Nodes;
				TreeNode found = null;
				foreach (string text in path)
				{
					// A level with no match returns null at once, and at each level the last match
					// wins.
					found = null;
					foreach (TreeNode node in nodes)
						if (node.Text == text)
							found = node;
					if (found == null)
						return null;
					nodes = found.Nodes;
				}
				return found;
			});
		}
	}
}
