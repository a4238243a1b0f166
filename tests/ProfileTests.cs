/*
 * Drives the running program through its windows to check profiles: creating, logging out and in,
 * saving and reloading items, printing contact fields, sending documents by mail, loading a
 * profile file and recording a crash. Every test works on the RunningProgram of the Program
 * collection, so profiles made by one test stay for later ones and each test uses names of its
 * own. An action that opens a modal dialog is started with Begin, the dialog is filled with Answer
 * or read with AnswerMessage, and End takes what Begin returned. Do and Get run a delegate, Get
 * also returning its result. The private helpers at the end wrap dialogs that several tests
 * repeat.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DORVINIX;
using DORVINIX.Controls;
using DORVINIX.Controls.Navigation;
using DORVINIX.Core;
using DORVINIX.Documents;
using DORVINIX.People;
using Xunit;

namespace Tests
{
	[Collection("Program")]
	public class ProfileTests
	{
		/// <summary>
		/// The program shared by the collection's tests, which xUnit hands to the constructor.
		/// </summary>
		RunningProgram fProgram;

		public ProfileTests(RunningProgram program)
		{
			fProgram = program;
		}

		[Fact]
		public void LogsOutAndInOnlyWithTheRightPassword()
		{
			CreateProfile("Guarded", "secret");

			// Logging out must bring back the welcome screen as the main form's first control.
			fProgram.Do(delegate { RunningProgram.MenuItem("File", "Log Out").PerformClick(); });
			Assert.False(fProgram.LoggedIn);
			Assert.True(fProgram.Get(delegate { return Program.MainForm.Controls[0] is WelcomeScreen; }));

			// A wrong password shows a message, so LogIn returns before the answer and End follows
			// it.
			IAsyncResult started = fProgram.LogIn("Guarded", "wrong");
			Assert.Equal("Invalid password", fProgram.AnswerMessage(DialogResult.OK));
			fProgram.End(started);
			Assert.False(fProgram.LoggedIn);

			// The right password shows no message, so End can follow at once.
			fProgram.End(fProgram.LogIn("Guarded", "secret"));
			Assert.True(fProgram.LoggedIn);
			Assert.Equal("Guarded", fProgram.Get(delegate { return Program.ActiveUserProfile.BasicData.ProfileName; }));
		}

		[Fact]
		public void SavesAndReloadsItsItemsAndUserFields()
		{
			CreateProfile("Keeper", "");

			// Each item is made through its own dialog: a property, a contact, a group with one
			// field typed into its new row, and a task.
			IAsyncResult started = fProgram.Begin(delegate { Program.UIManager.NewProperty(); });
			fProgram.Answer("NewStringForm", "fOkButton", "fTextBox", "12 Elm Street");
			fProgram.End(started);
			started = fProgram.Begin(delegate { Program.UIManager.NewContact(); });
			fProgram.Answer("NewContactForm", "fOkButton", "fFirstNameBox", "Ann", "fLastNameBox", "Lee");
			fProgram.End(started);

			started = fProgram.Begin(delegate { RunningProgram.Item(Program.MainForm, "New Group").PerformClick(); });
			fProgram.Answer("NewStringForm", "fOkButton", "fTextBox", "Family");
			fProgram.End(started);
			TypeIntoNewRow("Spouse", "Bob Lee");
			started = fProgram.Begin(delegate { Program.UIManager.NewTask(); });
			fProgram.Answer("NewStringForm", "fOkButton", "fTextBox", "Call the lender");
			fProgram.End(started);

			// The MAO Analyzer gets one named expression, then the profile is logged out and in
			// again, so the checks see what was loaded back.
			fProgram.Do(delegate
			{
				RunningProgram.MenuItem("Tools", "MAO Analyzer").PerformClick();
				Control analyzer = Program.ControlManager.MAOAnalyzerControl;
				RunningProgram.Control(analyzer, "fNameBox").Text = "Offer";
				RunningProgram.Control(analyzer, "fExpressionBox").Text = "arv * 0.7 - repairs";
				((Button)RunningProgram.Control(analyzer, "fAddButton")).PerformClick();
				RunningProgram.MenuItem("File", "Log Out").PerformClick();
			});
			fProgram.End(fProgram.LogIn("Keeper", ""));

			UserProfile profile = fProgram.Get(delegate { return Program.ActiveUserProfile; });
			Assert.Equal("12 Elm Street", profile.PropertyList[0].Address.StreetAddress);
			Assert.Equal("Call the lender", profile.TaskList[0].Name);
			// The new contact is expected second in the list, after the one already there.
			Contact contact = profile.ContactList[1];
			Assert.Equal("Ann Lee", contact.FirstName + " " + contact.LastName);
			Assert.Equal("Bob Lee", contact.InformationManager.Groups["Family"]["Spouse"].StringValue);
			Assert.Equal("Offer", profile.MAOEquationList[0].Name);
			Assert.Equal("arv * 0.7 - repairs", profile.MAOEquationList[0].ExpressionString);
		}

		[Fact]
		public void PrintsTheFieldsChosenForAGroupOfContacts()
		{
			CreateProfile("Printer", "");
			// Each contact is put in the Lenders group through its Groups row and given an Email
			// value, so both show under one group node.
			foreach (string last in new string[] { "Lee", "Park" })
			{
				AddContact("Ann", last);
				TypeInto(fProgram.Get(delegate { return FieldRow("Groups"); }), 1, "Lenders");
				fProgram.Do(delegate { Program.ControlManager.InformationPanel.Object.InformationManager.GetField("Email").StringValue = "ann@" + last + ".org"; });
			}
			// The PDFs already present are kept so that NewPdfText can pick out the one this print
			// makes.
			List<string> before = RunningProgram.Pdfs();

			fProgram.Click(fProgram.Get(delegate { return Node(Program.ControlManager.ProfileNavigationTreeView, "Contacts", "Lenders"); }));
			IAsyncResult started = fProgram.Begin(delegate { RunningProgram.Item(Program.MainForm, "Print").PerformClick(); });
			Form selection = fProgram.Dialog("ObjectSelectionForm");
			// Email is checked before Last Name, the reverse of their order in the list, and all
			// offered names are read back.
			List<string> offered = fProgram.Get(delegate
			{
				CheckedListBox list = (CheckedListBox)RunningProgram.Control(selection, "fObjectList");
				list.SetItemChecked(list.Items.IndexOf("Email"), true);
				list.SetItemChecked(list.Items.IndexOf("Last Name"), true);
				List<string> items = new List<string>();
				foreach (object item in list.Items)
					items.Add((string)item);
				return items;
			});
			fProgram.Answer("ObjectSelectionForm", "fOkButton");
			fProgram.AnswerPrint("Lenders");
			fProgram.End(started);

			// Fifteen fields are offered with Last Name first, and the selection keeps the list's
			// order, not the order of checking.
			Assert.Equal(15, offered.Count);
			Assert.Equal("Last Name", offered[0]);
			Assert.Equal(new object[] { "Last Name", "Email" }, fProgram.Get(delegate { return new List<object>(Program.ControlManager.ObjectSelectionForm.SelectedObjects); }));

			string printed = RunningProgram.NewPdfText(before);
			int at = 0;
			// Each header text must come after the previous one, because at moves forward with
			// every find.
			foreach (string text in new string[] { "Lenders", "Last Name", "Email" })
				Assert.True((at = printed.IndexOf(text, at)) >= 0, text + " is not in order in: " + printed);
			// Each value must lie after the Email header, that is, below the header row.
			foreach (string text in new string[] { "Lee", "ann@Lee.org", "Park", "ann@Park.org" })
				Assert.True(printed.IndexOf(text, at) > at, text + " is not below the header row in: " + printed);
		}

		[Fact]
		public void KeepsBothProfilesRegisteredWhenEachLogsInInTurn()
		{
			CreateProfile("Buyer", "");
			CreateProfile("Seller", "");
			// Logging in as Buyer again after Seller must not add a second registration for either
			// name in Initialization.xml.
			foreach (string name in new string[] { "Buyer", "Seller", "Buyer" })
			{
				fProgram.Do(delegate { Program.Logout(); });
				fProgram.End(fProgram.LogIn(name, ""));
			}

			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(fProgram.Folder, "Initialization.xml"));
			Assert.Equal(1, doc.SelectNodes("/RegisteredProfiles/Profile[Name='Buyer']").Count);
			Assert.Equal(1, doc.SelectNodes("/RegisteredProfiles/Profile[Name='Seller']").Count);
		}

		[Fact]
		public void RefusesAProfileWithoutANameWithUnequalPasswordsOrTaken()
		{
			CreateProfile("Taken", "");
			// The dialog stays open after each refusal, so the three tries share one Begin and
			// Cancel ends them.
			IAsyncResult started = fProgram.Begin(delegate { Program.CreateNewProfile(); });
			// A name made only of spaces counts as no name.
			Assert.Equal("Please enter a profile name.", Refused("fNameBox", "  "));
			Assert.Equal("The passwords do not match.", Refused("fNameBox", "Unequal", "fPasswordBox", "a", "fConfirmPasswordBox", "b"));
			Assert.Equal("A profile named 'Taken' already exists.", Refused("fNameBox", "Taken", "fPasswordBox", "", "fConfirmPasswordBox", ""));
			fProgram.Answer("NewProfileForm", "fCancelButton");
			fProgram.End(started);

			// A refused profile gets no folder, and the profile made last is still the active one.
			Assert.False(Directory.Exists(Path.Combine(fProgram.Folder, "Profiles/Unequal")));
			Assert.Equal("Taken", fProgram.Get(delegate { return Program.ActiveUserProfile.BasicData.ProfileName; }));
		}

		[Fact]
		public void KeepsTheWordAndExcelDocumentsOfTheNewDropDownAfterALogOutAndIn()
		{
			CreateProfile("Writer", "");
			string folder = Folder();
			AddDocument("New Word Document", folder + "offer.doc", "Offer letter");
			AddDocument("New Excel Spreadsheet", folder + "costs.xls", "Rehab costs");
			fProgram.Do(delegate { Program.Logout(); });
			fProgram.End(fProgram.LogIn("Writer", ""));

			TreeNode documents = fProgram.Get(delegate { return Node(Program.ControlManager.ProfileNavigationTreeView, "Documents"); });
			fProgram.Click(documents);
			// The Unspecified node lists the documents by name, in the order they were added.
			Assert.Equal("Offer letter Rehab costs", fProgram.Get(delegate
			{
				List<string> names = new List<string>();
				foreach (TreeNode node in Node(documents.TreeView, "Documents", "Unspecified").Nodes)
					names.Add(node.Text);
				return string.Join(" ", names.ToArray());
			}));
			// The group's grid must show each file path followed by its document type.
			Assert.Equal(folder + "offer.doc Word Document " + folder + "costs.xls Excel Spreadsheet ", fProgram.Get(delegate
			{
				string rows = string.Empty;
				foreach (DataGridViewRow row in ((GroupTreeNode<Document>)documents).DataGridControl.DataGridView.Rows)
					rows += row.Cells["File"].Value + " " + row.Cells["Document Type"].Value + " ";
				return rows;
			}));
		}

		[Fact]
		public void SendsTheCheckedDocumentToTheContactAndNothingWithoutAnAddress()
		{
			CreateProfile("Mailer", "");
			string folder = Folder();
			AddDocument("New Word Document", folder + "offer.doc", "Offer letter");
			AddDocument("New Excel Spreadsheet", folder + "costs.xls", "Rehab costs");
			AddContact("Ann", "Mailer");
			// The mail server stand-in makes its Maildir as it starts; a folder made here would lack its tmp/.
			string maildir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "Maildir/new");
			// The files present before sending let the new message be picked out afterwards.
			List<string> before = new List<string>(Directory.GetFiles(maildir));

			IAsyncResult started = fProgram.Begin(delegate { RunningProgram.Item(Program.MainForm, "Send Document...").PerformClick(); });
			// The contact has no Email yet, so sending stops with this message.
			Assert.Equal("'Mailer, Ann' has no email address.", fProgram.AnswerMessage(DialogResult.OK));
			fProgram.End(started);

			fProgram.Do(delegate { Program.ControlManager.InformationPanel.Object.InformationManager.GetField("Email").StringValue = "ann@mailer.org"; });
			started = fProgram.Begin(delegate { RunningProgram.Item(Program.MainForm, "Send Document...").PerformClick(); });
			Form selection = fProgram.Dialog("ObjectSelectionForm");
			Assert.Equal("Send Document: Offer letter, Rehab costs", fProgram.Get(delegate
			{
				CheckedListBox list = (CheckedListBox)RunningProgram.Control(selection, "fObjectList");
				// Only the second document, Rehab costs, is checked.
				list.SetItemChecked(1, true);
				List<string> names = new List<string>();
				foreach (object item in list.Items)
					names.Add(item.ToString());
				return selection.Text + ": " + string.Join(", ", names.ToArray());
			}));
			fProgram.Answer("ObjectSelectionForm", "fOkButton");
			fProgram.End(started);

			string mail = null;
			foreach (string file in Directory.GetFiles(maildir))
				if (!before.Contains(file))
					mail = File.ReadAllText(file);
			Assert.NotNull(mail);
			// The mail must name the recipient, carry the checked document's name as its subject
			// and hold its file name and base64 content. It must not mention the unchecked
			// document.
			foreach (string text in new string[] { "To: ann@mailer.org", "Subject: Rehab costs", "costs.xls", Convert.ToBase64String(File.ReadAllBytes(folder + "costs.xls")) })
				Assert.True(mail.Contains(text), text + " is not in: " + mail);
			Assert.DoesNotContain("offer.doc", mail);
		}

		[Fact]
		public void LoadsAProfileFileThatLogsInWithItsPasswordAndShowsItsContacts()
		{
			// The profile has a password, so the loaded copy must ask for the same one.
			CreateProfile("Traveler", "trip");
			AddContact("Ann", "Mover");
			IAsyncResult started = fProgram.Begin(delegate { Program.UIManager.NewProperty(); });
			fProgram.Answer("NewStringForm", "fOkButton", "fTextBox", "4 Dock Rd");
			fProgram.End(started);
			// The log-out closes the property, which writes its file into the Properties folder.
			fProgram.Do(delegate
			{
				Program.ActiveUserProfile.OpenProperty(Program.ActiveUserProfile.PropertyList[0]);
				Program.Logout();
			});
			// The file, renamed, stands for a profile this program does not hold yet, written before
			// documents were kept (no DocumentIndex).
			string from = Path.Combine(fProgram.Folder, "Profiles/Traveler/");
			// A fresh temporary folder receives the property file and a copy of the profile file
			// renamed to Visitor.
			string to = Path.Combine(Path.GetTempPath(), "traveler" + Guid.NewGuid().ToString("N") + "/");
			Directory.CreateDirectory(to + "Properties");
			File.Copy(from + "Properties/0.xml", to + "Properties/0.xml");
			File.WriteAllText(to + "Traveler.xml", File.ReadAllText(from + "Traveler.xml").Replace("<Name>Traveler</Name>", "<Name>Visitor</Name>").Replace(" DocumentIndex=\"0\"", ""));

			// The first load must succeed with no message, and loading the same file again is
			// refused because Visitor now exists.
			foreach (string message in new string[] { null, "A profile named 'Visitor' already exists." })
			{
				started = fProgram.Begin(delegate { RunningProgram.Item(Program.MainForm, "Load Profile").PerformClick(); });
				fProgram.AnswerFileDialog(to + "Traveler.xml");
				if (message != null)
					Assert.Equal(message, fProgram.AnswerMessage(DialogResult.OK));
				fProgram.End(started);
			}
			started = fProgram.LogIn("Visitor", "wrong");
			Assert.Equal("Invalid password", fProgram.AnswerMessage(DialogResult.OK));
			fProgram.End(started);
			fProgram.End(fProgram.LogIn("Visitor", "trip"));

			UserProfile profile = fProgram.Get(delegate { return Program.ActiveUserProfile; });
			Assert.Equal("Visitor", profile.BasicData.ProfileName);
			Assert.Equal("Mover", profile.ContactList[1].LastName);
			// The loaded contact must also appear in the navigation tree, found by its tag.
			Assert.NotNull(fProgram.Get(delegate { return RunningProgram.FindByTag(Program.ControlManager.ProfileNavigationTreeView.Nodes, profile.ContactList[1]); }));
			// Loading copies the property file into the new profile's own Properties folder.
			Assert.True(File.Exists(Path.Combine(fProgram.Folder, "Profiles/Visitor/Properties/0.xml")));
		}

		[Fact]
		public void KeepsTheReportOfACrashInAClickHandlerAndEndsSavingTheProfile()
		{
			string file = Path.Combine(fProgram.Folder, "ErrorReports.xml");
			// An earlier report is written first, so the test can see that the new report is added
			// after it rather than replacing it.
			File.WriteAllText(file, "<ErrorReports><ErrorReport Date=\"2020-01-01T00:00:00\"><Exception>earlier failure</Exception></ErrorReport></ErrorReports>");
			fProgram.LogIn();
			IAsyncResult started = fProgram.Begin(delegate { Program.UIManager.NewTask(); });
			// The task is added but not saved, so only the save at shutdown can put it in the
			// profile file.
			fProgram.Answer("NewStringForm", "fOkButton", "fTextBox", "Unsaved task");
			fProgram.End(started);
			string profile = fProgram.Get(delegate { return Program.ActiveUserProfile.BasicData.ProfileName; });

			// This Begin is never ended, because the program shuts down instead.
			fProgram.Begin(delegate { Program.CreateNewProfile(); });
			Form form = fProgram.Dialog("NewProfileForm");
			fProgram.Do(delegate
			{
				// The slash in the name shows up in the report's path twice, as
				// Profiles/x/y/x/y.xml, once as the folder and once in the file name.
				RunningProgram.Control(form, "fNameBox").Text = "x/y";
				RunningProgram.PostClick(RunningProgram.Control(form, "fOkButton"));
			});
			Assert.Contains("needs to shut down", fProgram.AnswerMessage(DialogResult.OK));
			// After the program has ended, the saved profile is read and the program is started
			// again before the checks, so a failing check still leaves a running program for later
			// tests.
			RunningProgram.WaitUntil(delegate { return fProgram.Ended; });
			string saved = File.ReadAllText(Path.Combine(fProgram.Folder, "Profiles/" + profile + "/" + profile + ".xml"));
			fProgram.Start();

			Assert.Contains("Unsaved task", saved);
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			XmlNodeList reports = doc.DocumentElement.SelectNodes("ErrorReport");
			// The earlier report stays first, and the crash adds a second report that names the
			// file path and the failing method.
			Assert.Equal(2, reports.Count);
			Assert.Equal("earlier failure", reports[0].SelectSingleNode("Exception").InnerText);
			Assert.Contains("Profiles/x/y/x/y.xml", reports[1].SelectSingleNode("Exception").InnerText);
			Assert.Contains("NewProfileForm.CreateProfile", reports[1].SelectSingleNode("StackTrace").InnerText);
		}

		/// <summary>
		/// Fills the new-profile form, presses OK and returns the text of the message it shows.
		/// </summary>
		private string Refused(params string[] namesAndTexts)
		{
			// The dialog is the one opened by the caller's Begin. Control names and texts come in
			// pairs set in one Do, so the argument count must be even.
			Form form = fProgram.Dialog("NewProfileForm");
			fProgram.Do(delegate
			{
				for (int i = 0; i < namesAndTexts.Length; i += 2)
					RunningProgram.Control(form, namesAndTexts[i]).Text = namesAndTexts[i + 1];
			});
			// OK is pressed through Begin because the refusal shows a message box that must be
			// answered before the click returns.
			IAsyncResult pressed = fProgram.Begin(delegate { ((Button)RunningProgram.Control(form, "fOkButton")).PerformClick(); });
			string message = fProgram.AnswerMessage(DialogResult.OK);
			fProgram.End(pressed);
			return message;
		}

		/// <summary>
		/// A new folder holding two files, offer.doc and costs.xls, each with a line of its own.
		/// </summary>
		private static string Folder()
		{
			// A new name for each call keeps tests from sharing files, and the trailing slash lets
			// file names be appended.
			string folder = Path.Combine(Path.GetTempPath(), "writer" + Guid.NewGuid().ToString("N") + "/");
			Directory.CreateDirectory(folder);
			File.WriteAllText(folder + "offer.doc", "An offer");
			File.WriteAllText(folder + "costs.xls", "The rehab costs");
			return folder;
		}

		/// <summary>
		/// Adds the file as a document of the given name through the item of the New drop-down.
		/// </summary>
		private void AddDocument(string item, string file, string name)
		{
			IAsyncResult started = fProgram.Begin(delegate
			{
				// The New drop-down is taken as the first item of the navigation tree's tool
				// strip.
				ToolStripDropDownButton newButton = (ToolStripDropDownButton)Program.ControlManager.ProfileNavigationTreeView.ToolStripManager.ToolStrip.Items[0];
				RunningProgram.Item(newButton.DropDown, item).PerformClick();
			});
			// The file dialog is answered first, then the form that names the document.
			fProgram.AnswerFileDialog(file);
			fProgram.Answer("NewStringForm", "fOkButton", "fTextBox", name);
			fProgram.End(started);
		}

		private void AddContact(string first, string last)
		{
			IAsyncResult started = fProgram.Begin(delegate { Program.UIManager.NewContact(); });
			fProgram.Answer("NewContactForm", "fOkButton", "fFirstNameBox", first, "fLastNameBox", last);
			fProgram.End(started);
		}

		/// <summary>
		/// The row of the shown grid of the information panel that holds the named field.
		/// </summary>
		private static int FieldRow(string name)
		{
			// Called inside Get; it returns -1 when no row's first cell holds the name.
			foreach (DataGridViewRow row in Program.ControlManager.InformationPanel.ActiveDataGridView.Rows)
				if ((string)row.Cells[0].Value == name)
					return row.Index;
			return -1;
		}

		/// <summary>
		/// The node at the end of the path of node texts.
		/// </summary>
		private static TreeNode Node(TreeView tree, params string[] path)
		{
			// At each level the last child with a matching text wins, and the search goes on among
			// that node's children.
			TreeNodeCollection nodes = tree.Nodes;
			TreeNode node = null;
			foreach (string text in path)
			{
				foreach (TreeNode n in nodes)
					if (n.Text == text)
						node = n;
				nodes = node.Nodes;
			}
			return node;
		}

		/// <summary>
		/// Types the field's name and then its value into the new row of the information panel's
		/// shown grid, each as one user action.
		/// </summary>
		private void TypeIntoNewRow(string name, string value)
		{
			// The new row's index is read before typing, and both cells are typed into that row.
			int row = fProgram.Get(delegate { return Program.ControlManager.InformationPanel.ActiveDataGridView.NewRowIndex; });
			TypeInto(row, 0, name);
			TypeInto(row, 1, value);
		}

		private void TypeInto(int row, int column, string text)
		{
			fProgram.Do(delegate
			{
				// BeginEdit(true) selects the cell's text, the editing control's text is replaced,
				// and EndEdit commits it.
				DataGridView grid = Program.ControlManager.InformationPanel.ActiveDataGridView;
				grid.CurrentCell = grid.Rows[row].Cells[column];
				grid.BeginEdit(true);
				grid.EditingControl.Text = text;
				grid.EndEdit();
			});
		}

		private void CreateProfile(string name, string password)
		{
			IAsyncResult started = fProgram.Begin(delegate { Program.CreateNewProfile(); });
			// The password goes into both boxes so the confirmation matches.
			fProgram.Answer("NewProfileForm", "fOkButton", "fNameBox", name, "fPasswordBox", password, "fConfirmPasswordBox", password);
			fProgram.End(started);
		}

	}
}
