/*
 * UI tests that drive the running program through a RunningProgram fixture and check the profile
 * data, navigation tree, grids and tool panels it ends up with. Each test logs in first and names
 * its contacts and tasks with Unique(), so the helpers can find them by name among data left by
 * other tests. Controls and profile data are touched only inside fProgram.Do or fProgram.Get. An
 * action that opens a modal dialog is started with Begin, the dialog is answered with Answer,
 * Dialog or AnswerMessage, and End is called afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using DORVINIX;
using DORVINIX.Controls;
using DORVINIX.Controls.Navigation;
using DORVINIX.Core;
using DORVINIX.People;
using DORVINIX.Tasks;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Tests in the "Program" collection run one at a time and receive the same RunningProgram
	/// through the constructor.
	/// </summary>
	[Collection("Program")]
	public class ContactTaskTests
	{
		RunningProgram fProgram;

		public ContactTaskTests(RunningProgram program)
		{
			fProgram = program;
		}

		[Fact]
		public void AddsAContactAndDeletesItButNotTheOwner()
		{
			fProgram.LogIn();
			// NewContact finds a contact by last name, so both last names are unique and the
			// owner's differs by its suffix.
			string last = Unique();
			Contact added = NewContact("Dr", "Ada", last);
			Contact owner = NewContact("Mr", "Owen", last + "Owner");
			ContactGroupTreeNode contacts = TopNode<ContactGroupTreeNode>();
			Assert.Equal(ContactTitle.Dr, added.Title);
			Assert.True(fProgram.Get(delegate { return RunningProgram.FindByTag(contacts.Nodes, added) != null && contacts.DataGridControl.Items.Contains(added); }));

			// The second contact is made profile owner so the deletion has to refuse it; the old
			// owner is restored before the checks.
			int oldOwner = fProgram.Get(delegate { return Program.ActiveUserProfile.OwnerIndex; });
			fProgram.Do(delegate { Program.ActiveUserProfile.OwnerIndex = owner.ProfileIndex; });
			fProgram.Click(contacts);
			fProgram.Do(delegate
			{
				contacts.DataGridControl.DataGridView.ClearSelection();
				// Selects exactly the two new rows, so Delete acts on nothing else.
				foreach (DataGridViewRow row in contacts.DataGridControl.DataGridView.Rows)
					row.Selected = row.Tag == added || row.Tag == owner;
			});
			// Delete asks once for all selected contacts, then reports the owner; the first
			// contact is removed and the owner is kept.
			IAsyncResult started = fProgram.Begin(delegate { Program.UIManager.Delete(); });
			Assert.Contains("selected contacts?", fProgram.AnswerMessage(DialogResult.Yes));
			Assert.Contains("Cannot delete the active profile owner", fProgram.AnswerMessage(DialogResult.OK));
			fProgram.End(started);
			fProgram.Do(delegate { Program.ActiveUserProfile.OwnerIndex = oldOwner; });

			Assert.False(fProgram.Get(delegate { return Program.ActiveUserProfile.ContactList.Items.Contains(added) || RunningProgram.FindByTag(contacts.Nodes, added) != null; }));
			Assert.True(fProgram.Get(delegate { return Program.ActiveUserProfile.ContactList.Items.Contains(owner) && RunningProgram.FindByTag(contacts.Nodes, owner) != null; }));
		}

		[Fact]
		public void SortsTasksByDueDateAndPriority()
		{
			fProgram.LogIn();
			string tag = Unique();
			// Tasks are named tag plus one letter, so Groups reduces each group node to those
			// letters. A is overdue and High; B is due tomorrow at midnight and Low; C is due in
			// ten days with its priority left unset.
			Task overdue = NewTask(tag + "A");
			SetField(overdue, "End Time", DateTime.Today.AddDays(-1).AddHours(9));
			SetField(overdue, "Priority", "High");
			Task tomorrow = NewTask(tag + "B");
			SetField(tomorrow, "End Time", DateTime.Today.AddDays(1));
			SetField(tomorrow, "Priority", "Low");
			SetField(NewTask(tag + "C"), "End Time", DateTime.Today.AddDays(10));
			TaskGroupTreeNode tasks = TopNode<TaskGroupTreeNode>();
			fProgram.Click(tasks);

			SortBy("Due Date");
			// The due-date groups accumulate: A, being overdue, falls into the first group, B
			// appears from Next 2 Days on, and C, ten days out, only from Next 14 Days on.
			Assert.Equal("Tomorrow:A Next 2 Days:AB Next 7 Days:AB Next 14 Days:ABC Next 30 Days:ABC", Groups(tasks, tag));
			SortBy("Priority");
			Assert.Equal("High:A Normal:C Low:B", Groups(tasks, tag));
			// Leaves the tree sorted by group for the other tests sharing the running program.
			SortBy("Group");
		}

		[Fact]
		public void ARecurringOverdueTaskMovesOneIntervalOnTheNextLogin()
		{
			// The test logs in again as "Tester" later, so a session under any other profile is
			// closed first.
			if (fProgram.LoggedIn && fProgram.Get(delegate { return Program.ActiveUserProfile.BasicData.ProfileName; }) != "Tester")
				fProgram.Do(delegate { Program.Logout(); });
			fProgram.LogIn();
			string name = Unique();
			// Three days overdue at 9:00, which is less than the seven-day interval set below.
			DateTime end = DateTime.Today.AddDays(-3).AddHours(9);
			// A non-recurring task with the same end time, which must not move.
			SetField(NewTask(name + "Once"), "End Time", end);
			Task task = NewTask(name);
			SetField(task, "End Time", end);

			ToolStripItem recurrence = fProgram.Get(delegate { return RunningProgram.Item(RightPanel().ToolStrip, "Recurrence..."); });
			IAsyncResult started = fProgram.Begin(delegate { recurrence.PerformClick(); });
			Form form = fProgram.Dialog("TaskRecurrenceForm");
			fProgram.Do(delegate
			{
				((CheckBox)RunningProgram.Control(form, "fRecurringBox")).Checked = true;
				((NumericUpDown)RunningProgram.Control(form, "fDaysBox")).Value = 7;
				((Button)RunningProgram.Control(form, "fOkButton")).PerformClick();
			});
			// The recurrence dialog was set to repeat every 7 days before OK closed it.
			fProgram.End(started);

			fProgram.Do(delegate { Program.Logout(); });
			// Logging in again loads the profile, which is when the overdue recurring task is
			// moved.
			fProgram.End(fProgram.LogIn("Tester", ""));
			Task loaded = FindTask(name);
			Assert.True(loaded.IsRecurring);
			Assert.Equal(7, loaded.DaysBetweenRecurrences);
			// Three days overdue with a 7-day interval moves the task once, to end + 7, four days
			// ahead of today.
			Assert.Equal(end.AddDays(7), loaded.EndTime);
			Assert.Equal(end, FindTask(name + "Once").EndTime);
		}

		[Fact]
		public void TheCalendarShowsATaskOnItsEndDayAndMovesBetweenMonths()
		{
			fProgram.LogIn();
			string name = Unique();
			// The 15th at 14:00 lies inside the current month whatever today is.
			DateTime end = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 15, 14, 0, 0);
			SetField(NewTask(name), "End Time", end);
			fProgram.Click(TopNode<MainWindowTreeNode>("Calendar"));

			Assert.True(fProgram.Get(delegate { return Shows("Calendar", Program.ControlManager.MonthPanel); }));
			Assert.Equal(MonthAndYear(0), CalendarLabel());
			Assert.Equal(new List<DateTime>(new DateTime[] { end.Date }), DaysShowing(name));
			// Keeps the task's link label so the test can see that changing the month disposes the
			// old day controls.
			LinkLabel link = fProgram.Get(delegate
			{
				foreach (DayPanel day in Program.ControlManager.MonthPanel.Controls)
					if (day.IsActive && day.Date == end.Date)
						foreach (Control links in day.Controls)
							foreach (Control l in links.Controls)
								if (l is LinkLabel)
									return (LinkLabel)l;
				return null;
			});
			CalendarButton(">");
			Assert.True(fProgram.Get(delegate { return link.IsDisposed; }));
			Assert.Equal(MonthAndYear(1), CalendarLabel());
			Assert.Empty(DaysShowing(name));
			CalendarButton("<");
			CalendarButton("<");
			Assert.Equal(MonthAndYear(-1), CalendarLabel());
			CalendarButton("Today");
			Assert.Equal(MonthAndYear(0), CalendarLabel());
			// Back on the current month, the task shows again on its one day.
			Assert.Single(DaysShowing(name));
		}

		[Fact]
		public void TheToolsMenuShowsTheMortgageCalculatorAndTheMAOAnalyzer()
		{
			fProgram.LogIn();
			MortgageCalculatorControl mortgage = fProgram.Get(delegate { return Program.ControlManager.MortgageCalculatorControl; });
			Tool("Mortgage Calculator", mortgage);
			// 200,000 at 6% (0.5% a month) over 360 months gives an unrounded payment of about
			// 1199.10105. The total shown, 431,676.38, is 360 times that value, not 360 × 1199.10
			// = 431,676.00.
			Press(mortgage, "fCalculateButton", "fLoanAmountBox", "200000", "fInterestRateBox", "6", "fTermBox", "30");
			// Both sides are formatted with the current culture, so the check does not depend on
			// the currency format.
			Assert.Equal(1199.10.ToString("C"), Text(mortgage, "fMonthlyPaymentLabel"));
			Assert.Equal(431676.38.ToString("C"), Text(mortgage, "fTotalPaidLabel"));

			MAOAnalyzerControl mao = fProgram.Get(delegate { return Program.ControlManager.MAOAnalyzerControl; });
			Tool("MAO Analyzer", mao);
			// Adds an equation; the calculate step then fills boxes named after its variables.
			Press(mao, "fAddButton", "fNameBox", Unique(), "fExpressionBox", "ARV * 0.7 - Repairs");
			Press(mao, "fCalculateButton", "ARV", "100000", "Repairs", "20,000");
			// 100000 × 0.7 − 20000 = 50000, with "20,000" read despite its group separator.
			Assert.Equal("Value: " + 50000.ToString("N2"), Text(mao, "fResultLabel"));
		}

		[Fact]
		public void TheMortgageCalculatorDividesEvenlyAtNoInterestAndRefusesBadInput()
		{
			fProgram.LogIn();
			MortgageCalculatorControl mortgage = fProgram.Get(delegate { return Program.ControlManager.MortgageCalculatorControl; });
			Tool("Mortgage Calculator", mortgage);
			// At zero interest, 120,000 over 10 years is 120 equal payments of 1,000.
			Press(mortgage, "fCalculateButton", "fLoanAmountBox", "120000", "fInterestRateBox", "0", "fTermBox", "10");
			Assert.Equal(1000.ToString("C"), Text(mortgage, "fMonthlyPaymentLabel"));
			Assert.Equal(120000.ToString("C"), Text(mortgage, "fTotalPaidLabel"));

			// Case i puts bad[i] in boxes[i] and expects messages[i].
			string[] boxes = { "fLoanAmountBox", "fInterestRateBox", "fTermBox" };
			string[] bad = { "abc", "-1", "2.5" };
			string[] messages = { "loan amount greater than zero", "interest rate of zero or more", "term of at least one whole year" };
			for (int i = 0; i < 3; i++)
			{
				IAsyncResult started = fProgram.Begin(delegate { Press(mortgage, "fCalculateButton", boxes[i], bad[i]); });
				Assert.Contains(messages[i], fProgram.AnswerMessage(DialogResult.OK));
				fProgram.End(started);
				// A refused input leaves the payment label empty.
				Assert.Equal(string.Empty, Text(mortgage, "fMonthlyPaymentLabel"));
				// Each bad box is reset to "1" so that only the next box is wrong in the next
				// round.
				fProgram.Do(delegate { RunningProgram.Control(mortgage, boxes[i]).Text = "1"; });
			}
		}

		[Fact]
		public void TheMAOAnalyzerRefusesABadExpressionAndBadNumbers()
		{
			fProgram.LogIn();
			MAOAnalyzerControl mao = fProgram.Get(delegate { return Program.ControlManager.MAOAnalyzerControl; });
			Tool("MAO Analyzer", mao);
			int equations = fProgram.Get(delegate { return Program.ActiveUserProfile.MAOEquationList.Count; });
			IAsyncResult started = fProgram.Begin(delegate { Press(mao, "fAddButton", "fNameBox", Unique(), "fExpressionBox", "ARV * ("); });
			Assert.Contains("'ARV * (' cannot be read", fProgram.AnswerMessage(DialogResult.OK));
			fProgram.End(started);
			// The unreadable expression was not added to the profile's equation list.
			Assert.Equal(equations, fProgram.Get(delegate { return Program.ActiveUserProfile.MAOEquationList.Count; }));

			// A readable expression is added without a dialog, so Do is used here rather than
			// Begin and End.
			fProgram.Do(delegate { Press(mao, "fAddButton", "fExpressionBox", "Price / Rooms"); });
			started = fProgram.Begin(delegate { Press(mao, "fCalculateButton", "Price", "90000", "Rooms", "three"); });
			Assert.Contains("Enter a number for Rooms", fProgram.AnswerMessage(DialogResult.OK));
			fProgram.End(started);
			Assert.Equal(string.Empty, Text(mao, "fResultLabel"));
		}

		[Fact]
		public void TheCalendarWrapsItsMonthsAcrossTheYear()
		{
			fProgram.LogIn();
			fProgram.Click(TopNode<MainWindowTreeNode>("Calendar"));
			// Starts at December so that ">" has to wrap to January of the next year.
			fProgram.Do(delegate { Program.ControlManager.MonthPanel.SetMonth(12, 2030); });
			CalendarButton(">");
			Assert.Equal("January 2031", CalendarLabel());
			// FirstDay is the first active day panel, the 1st of the month shown.
			Assert.Equal(new DateTime(2031, 1, 1), fProgram.Get(delegate { return FirstDay(); }));
			CalendarButton("<");
			CalendarButton("<");
			Assert.Equal("November 2030", CalendarLabel());
			Assert.Equal(new DateTime(2030, 11, 1), fProgram.Get(delegate { return FirstDay(); }));
			// Returns to the current month for the tests that follow.
			CalendarButton("Today");
		}

		[Fact]
		public void ContactGroupsBecomeNestedNodesWhoseGridsListTheirSubgroups()
		{
			fProgram.LogIn();
			string root = Unique();
			Contact deep = NewContact("Ms", "Dee", Unique());
			Contact top = NewContact("Mr", "Tom", Unique());
			fProgram.Do(delegate
			{
				foreach (Contact c in new Contact[] { deep, top })
				{
					InformationField groups = c.InformationManager.Groups["Basic"]["Groups"];
					// In the groups text a comma separates groups and a backslash nests them: deep
					// is in root\Hot\Now and root\Cold, top in root alone.
					groups.StringValue = c == deep ? root + "\\Hot\\Now, " + root + "\\Cold" : root;
					Program.ControlManager.ActiveNavigationTree.RefreshData(groups);
				}
			});
			ContactGroupTreeNode contacts = TopNode<ContactGroupTreeNode>();
			fProgram.Do(delegate
			{
				DataGridViewTreeNode<Contact> rootNode = (DataGridViewTreeNode<Contact>)Child(contacts, root);
				DataGridViewTreeNode<Contact> now = (DataGridViewTreeNode<Contact>)Child(Child(rootNode, "Hot"), "Now");
				// Tagged child nodes are the contacts placed directly in that group.
				Assert.Equal(new object[] { deep }, new List<object>(Tags(now)).ToArray());
				Assert.Equal(new object[] { top }, new List<object>(Tags(rootNode)).ToArray());
				// The root group's grid lists contacts from its subgroups as well, with top before
				// deep.
				Assert.Equal(new Contact[] { top, deep }, rootNode.DataGridControl.Items.ToArray());
				Assert.Equal(new Contact[] { deep }, now.DataGridControl.Items.ToArray());
			});
		}

		#region Helpers

		static string Unique()
		{
			// "Z" and eight hex digits from a new GUID.
			return "Z" + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		Contact NewContact(string title, string first, string last)
		{
			IAsyncResult started = fProgram.Begin(delegate { Program.UIManager.NewContact(); });
			// Fills the three boxes of the new-contact form and presses its OK button.
			fProgram.Answer("NewContactForm", "fOkButton", "fTitleBox", title, "fFirstNameBox", first, "fLastNameBox", last);
			fProgram.End(started);
			// Returns null if no contact has that last name.
			return fProgram.Get(delegate
			{
				foreach (Contact c in Program.ActiveUserProfile.ContactList.Items)
					if (c.LastName == last)
						return c;
				return null;
			});
		}

		Task NewTask(string name)
		{
			IAsyncResult started = fProgram.Begin(delegate { Program.UIManager.NewTask(); });
			// The new task's name is typed into the single-box string form.
			fProgram.Answer("NewStringForm", "fOkButton", "fTextBox", name);
			fProgram.End(started);
			return FindTask(name);
		}

		Task FindTask(string name)
		{
			return fProgram.Get(delegate
			{
				foreach (Task t in Program.ActiveUserProfile.TaskList.Items)
					if (t.Name == name)
						return t;
				// Returns null if no task has that name.
				return null;
			});
		}

		/// <summary>
		/// What the information panel does with a value typed into a task's field.
		/// </summary>
		void SetField(Task task, string name, object value)
		{
			fProgram.Do(delegate
			{
				// Fields are looked up in the task's "Basic" group.
				InformationField field = task.InformationManager.Groups["Basic"][name];
				field.StringValue = value.ToString();
				// Refreshing the tree makes it regroup and resort for the new value.
				Program.ControlManager.ActiveNavigationTree.RefreshData(field);
			});
		}

		T TopNode<T>() where T : TreeNode
		{
			// The first top-level node of type T, whatever its text.
			return TopNode<T>(null);
		}

		T TopNode<T>(string text) where T : TreeNode
		{
			return fProgram.Get(delegate
			{
				foreach (TreeNode node in Program.ControlManager.ProfileNavigationTreeView.Nodes)
					if (node is T && (text == null || node.Text == text))
						return (T)node;
				// Returns null if no top-level node matches.
				return null;
			});
		}

		static TitleToolContentPanel RightPanel()
		{
			// The right half is the first control in Panel2 of the split container that fills the
			// main panel.
			return (TitleToolContentPanel)((SplitContainer)Program.MainForm.MainPanel.Controls[0]).Panel2.Controls[0];
		}

		void SortBy(string sorter)
		{
			fProgram.Do(delegate
			{
				ToolStripDropDownButton sort = (ToolStripDropDownButton)RunningProgram.Item(Program.ControlManager.ProfileNavigationTreeView.ToolStripManager.ToolStrip, "Sort By");
				// Clicks every drop-down item with that text.
				foreach (ToolStripItem item in sort.DropDownItems)
					if (item.Text == sorter)
						item.PerformClick();
			});
		}

		/// <summary>
		/// "Group:letters" for each child node of the group node, the letters being the ends of
		/// the names of its tasks that start with tag.
		/// </summary>
		string Groups(TreeNode groupNode, string tag)
		{
			return fProgram.Get(delegate
			{
				List<string> groups = new List<string>();
				foreach (TreeNode node in groupNode.Nodes)
				{
					string letters = string.Empty;
					foreach (TreeNode item in node.Nodes)
						if (item.Text.StartsWith(tag))
							letters += item.Text.Substring(tag.Length);
					// A group with none of the tagged tasks still appears, as "Name:".
					groups.Add(node.Text + ":" + letters);
				}
				return string.Join(" ", groups.ToArray());
			});
		}

		static string MonthAndYear(int months)
		{
			// The invariant culture gives English month names, as the calendar label is compared
			// with them.
			return DateTime.Today.AddMonths(months).ToString("MMMM yyyy", CultureInfo.InvariantCulture);
		}

		string CalendarLabel()
		{
			return fProgram.Get(delegate
			{
				foreach (ToolStripItem item in RightPanel().ToolStrip.Items)
					if (item is ToolStripLabel && !(item is ToolStripButton))
						return item.Text;
				return null;
			});
		}

		void CalendarButton(string text)
		{
			fProgram.Do(delegate { RunningProgram.Item(RightPanel().ToolStrip, text).PerformClick(); });
		}

		/// <summary>
		/// The dates of the day panels with a link that names the task.
		/// </summary>
		List<DateTime> DaysShowing(string name)
		{
			return fProgram.Get(delegate
			{
				List<DateTime> days = new List<DateTime>();
				foreach (DayPanel day in Program.ControlManager.MonthPanel.Controls)
					foreach (Control links in day.Controls)
						foreach (Control link in links.Controls)
							if (day.IsActive && link is LinkLabel && link.Text.Contains(name + " "))
								days.Add(day.Date);
				return days;
			});
		}

		/// <summary>
		/// Whether the right half has the title and shows the control.
		/// </summary>
		static bool Shows(string title, Control control)
		{
			Control parent = control;
			// Walks up the parents; the control is shown only if the right panel is one of its
			// ancestors.
			while (parent != null && parent != RightPanel())
				parent = parent.Parent;
			return parent != null && RightPanel().TitleLabel.Text == title;
		}

		void Tool(string item, Control tool)
		{
			fProgram.Do(delegate
			{
				RunningProgram.MenuItem("Tools", item).PerformClick();
			});
			// Each Tools item shows its tool with the item's text as the right panel's title.
			Assert.True(fProgram.Get(delegate { return Shows(item, tool); }));
		}

		/// <summary>
		/// Fills the tool's named boxes and presses its named button.
		/// </summary>
		void Press(Control tool, string button, params string[] namesAndTexts)
		{
			fProgram.Do(delegate
			{
				// The arguments alternate: a control name, then the text to put in it.
				for (int i = 0; i < namesAndTexts.Length; i += 2)
					RunningProgram.Control(tool, namesAndTexts[i]).Text = namesAndTexts[i + 1];
				((Button)RunningProgram.Control(tool, button)).PerformClick();
			});
		}

		string Text(Control tool, string name)
		{
			return fProgram.Get(delegate { return RunningProgram.Control(tool, name).Text; });
		}

		static TreeNode Child(TreeNode parent, string text)
		{
			foreach (TreeNode node in parent.Nodes)
				if (node.Text == text)
					return node;
			// Returns null if no child node has that text.
			return null;
		}

		static IEnumerable<object> Tags(TreeNode parent)
		{
			// Nodes without a tag are skipped, so only item nodes are listed and group nodes are
			// not.
			foreach (TreeNode node in parent.Nodes)
				if (node.Tag != null)
					yield return node.Tag;
		}

		static DateTime FirstDay()
		{
			foreach (DayPanel day in Program.ControlManager.MonthPanel.Controls)
				if (day.IsActive)
					return day.Date;
			// DateTime.MinValue if no day panel is active.
			return DateTime.MinValue;
		}

		#endregion
	}
}
