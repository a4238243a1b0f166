using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DORVINIX;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Starts the program as Program.Main does, on its own STA thread, with a fresh
	/// Initialization.xml and no Profiles folder in the test output folder, and acts on its UI
	/// thread. Modal dialogs are answered by filling their controls and pressing their buttons.
	/// </summary>
	public class RunningProgram : IDisposable
	{
		Thread fThread;

		public RunningProgram()
		{
			Start();
		}

		/// <summary>
		/// Starts the program, again once it has ended.
		/// </summary>
		public void Start()
		{
			string folder = AppDomain.CurrentDomain.BaseDirectory;
			File.WriteAllText(Path.Combine(folder, "Initialization.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<RegisteredProfiles />\n");
			if (Directory.Exists(Path.Combine(folder, "Profiles")))
				Directory.Delete(Path.Combine(folder, "Profiles"), true);
			// Mono's file dialog opens on the desktop folder, or stops on a message where there is none.
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));

			fThread = new Thread(delegate()
			{
				typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
			});
			fThread.SetApartmentState(ApartmentState.STA);
			fThread.IsBackground = true;
			fThread.Start();

			WaitUntil(delegate { return Program.MainForm != null && Program.MainForm.IsHandleCreated && Program.MainForm.Visible; });
		}

		public bool Ended
		{
			get { return !fThread.IsAlive; }
		}

		public string Folder
		{
			get { return AppDomain.CurrentDomain.BaseDirectory; }
		}

		public static void WaitUntil(Func<bool> condition)
		{
			DateTime end = DateTime.Now.AddSeconds(30);
			while (!condition())
			{
				if (DateTime.Now > end)
					throw new TimeoutException("The program did not get there in time.");
				Thread.Sleep(50);
			}
		}

		public void Do(MethodInvoker action)
		{
			Program.MainForm.Invoke(action);
		}

		public T Get<T>(Func<T> read)
		{
			return (T)Program.MainForm.Invoke(read);
		}

		/// <summary>
		/// Starts an action that shows modal dialogs; End waits for it to finish.
		/// </summary>
		public IAsyncResult Begin(MethodInvoker action)
		{
			return Program.MainForm.BeginInvoke(action);
		}

		public void End(IAsyncResult started)
		{
			Program.MainForm.EndInvoke(started);
		}

		/// <summary>
		/// Waits for a shown form whose type name is the given one (a message box is a
		/// "MessageBoxForm" under Mono).
		/// </summary>
		public Form Dialog(string typeName)
		{
			Form found = null;
			WaitUntil(delegate
			{
				found = Get(delegate
				{
					foreach (Form f in Application.OpenForms)
						if (f.GetType().Name == typeName && f.Visible)
							return f;
					return null;
				});
				return found != null;
			});
			return found;
		}

		/// <summary>
		/// Fills the named controls of the dialog and presses its named button.
		/// </summary>
		public void Answer(string typeName, string button, params string[] namesAndTexts)
		{
			Form form = Dialog(typeName);
			Do(delegate
			{
				for (int i = 0; i < namesAndTexts.Length; i += 2)
					Control(form, namesAndTexts[i]).Text = namesAndTexts[i + 1];
				((Button)Control(form, button)).PerformClick();
			});
		}

		/// <summary>
		/// Closes the shown message box with the given result and returns its text.
		/// </summary>
		public string AnswerMessage(DialogResult result)
		{
			Form box = Dialog("MessageBoxForm");
			return Get(delegate
			{
				string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
				box.DialogResult = result;
				return text;
			});
		}

		/// <summary>
		/// Types the file's path into the shown file dialog and presses Open.
		/// </summary>
		public void AnswerFileDialog(string file)
		{
			Form dialog = Dialog("DialogForm");
			Do(delegate
			{
				foreach (Control c in dialog.Controls)
					if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
						c.Text = file;
				foreach (Control c in dialog.Controls)
					if (c.Text == "Open")
						((Button)c).PerformClick();
			});
		}

		/// <summary>
		/// Answers the header text question of a print, then presses OK in the print dialog.
		/// </summary>
		public void AnswerPrint(string headerText)
		{
			Assert.Equal("Document Header Text", Dialog("NewStringForm").Text);
			Answer("NewStringForm", "fOkButton", "fTextBox", headerText);
			Form print = Dialog("DialogForm");
			Do(delegate
			{
				foreach (Control c in print.Controls)
					if (c is Button && c.Text == "OK")
						((Button)c).PerformClick();
			});
		}

		/// <summary>
		/// The files the printer stand-in has written to ~/PDF/.
		/// </summary>
		public static List<string> Pdfs()
		{
			return new List<string>(Directory.GetFiles(Directory.CreateDirectory(Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF")).FullName));
		}

		/// <summary>
		/// Waits for a whole PDF that is not among the files before and returns its text.
		/// </summary>
		public static string NewPdfText(List<string> before)
		{
			string printed = null;
			WaitUntil(delegate
			{
				foreach (string file in Pdfs())
					if (!before.Contains(file) && File.ReadAllText(file).TrimEnd().EndsWith("%%EOF"))
						printed = file;
				return printed != null;
			});
			ProcessStartInfo start = new ProcessStartInfo("pdftotext", "\"" + printed + "\" -");
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			using (Process pdftotext = Process.Start(start))
			{
				return pdftotext.StandardOutput.ReadToEnd();
			}
		}

		public bool LoggedIn
		{
			get { return Get(delegate { return Program.MainForm.MainPanel.Parent != null; }); }
		}

		/// <summary>
		/// Makes sure a profile is logged in: the one shown, else "Tester" (made on first use).
		/// </summary>
		public void LogIn()
		{
			if (LoggedIn)
				return;

			if (Directory.Exists(Path.Combine(Folder, "Profiles/Tester")))
			{
				End(LogIn("Tester", ""));
				return;
			}

			IAsyncResult started = Begin(delegate { Program.CreateNewProfile(); });
			Answer("NewProfileForm", "fOkButton", "fNameBox", "Tester");
			End(started);
		}

		/// <summary>
		/// Presses the Log In button of the profile's panel on the welcome screen, with the password.
		/// </summary>
		public IAsyncResult LogIn(string profile, string password)
		{
			return Begin(delegate
			{
				foreach (Control panel in Control(Program.MainForm, "fNameLabel").Parent.Parent.Controls)
				{
					if (Control(panel, "fNameLabel").Text == profile)
					{
						Control(panel, "fPasswordBox").Text = password;
						((Button)Control(panel, "fLoginButton")).PerformClick();
					}
				}
			});
		}

		/// <summary>
		/// Clicks the node as the mouse does: the tree shows only nodes the user picks.
		/// </summary>
		public void Click(TreeNode node)
		{
			Do(delegate
			{
				node.EnsureVisible();
				Press(node.TreeView, node.Bounds, 1);
			});
		}

		/// <summary>
		/// Presses and releases the left mouse button in the middle of the bounds.
		/// </summary>
		public static void Press(Control control, System.Drawing.Rectangle bounds, int clicks)
		{
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, clicks, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 0);
			foreach (string handler in new string[] { "OnMouseDown", "OnMouseUp" })
				typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
		}

		/// <summary>
		/// Posts a press and release of the left mouse button through Mono's XplatUI; the message
		/// loop hands them to the control as it does the user's click, exceptions included.
		/// </summary>
		public static void PostClick(Control control)
		{
			Type xplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
			Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
			MethodInfo post = xplatUI.GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null, new Type[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
			// WM_LBUTTONDOWN with the button held, then WM_LBUTTONUP, both at (5, 5).
			post.Invoke(null, new object[] { control.Handle, Enum.ToObject(msg, 0x201), new IntPtr(1), new IntPtr(5 << 16 | 5) });
			post.Invoke(null, new object[] { control.Handle, Enum.ToObject(msg, 0x202), IntPtr.Zero, new IntPtr(5 << 16 | 5) });
		}

		/// <summary>
		/// The first item with the text or tool tip on a tool strip at or inside parent.
		/// </summary>
		public static ToolStripItem Item(Control parent, string text)
		{
			if (parent is ToolStrip)
				foreach (ToolStripItem item in ((ToolStrip)parent).Items)
					if (item.Text == text || item.ToolTipText == text)
						return item;
			foreach (Control child in parent.Controls)
			{
				ToolStripItem found = Item(child, text);
				if (found != null)
					return found;
			}
			return null;
		}

		public static ToolStripItem MenuItem(string menu, string item)
		{
			foreach (ToolStripMenuItem m in Program.MainForm.MainMenuStrip.Items)
				if (m.Text == menu)
					return Item(m.DropDown, item);
			return null;
		}

		public static TreeNode FindByTag(TreeNodeCollection nodes, object tag)
		{
			foreach (TreeNode node in nodes)
			{
				TreeNode found = node.Tag == tag ? node : FindByTag(node.Nodes, tag);
				if (found != null)
					return found;
			}
			return null;
		}

		public static Control Control(Control parent, string name)
		{
			return parent.Controls.Find(name, true)[0];
		}

		public void Dispose()
		{
			Do(delegate { Program.MainForm.Close(); });
			fThread.Join(30000);
		}
	}

	[CollectionDefinition("Program")]
	public class ProgramCollection : ICollectionFixture<RunningProgram>
	{
	}
}
