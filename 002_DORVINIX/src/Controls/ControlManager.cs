/*
 * Owns one shared instance of each main-window control, dialog and form, creates them up front and
 * hands them out through read-only properties, so callers reuse the same object rather than build
 * a new one. It also switches the main window between the profile view and one open property.
 * OpenProperty and CloseProperty rebuild the left and right panes and move the active navigation
 * tree between the two trees, and AddItem uses that tree to decide where to navigate. Printing
 * goes through one PrintDialog bound to one PrintDocument, which PrintRows drives page by page.
 * MonthPanel is made only by PostLogin, so it is null before that call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DORVINIX.Finance.Controls;
using DORVINIX.People;
using DORVINIX.Finance;
using DORVINIX.Tasks;
using DORVINIX.Controls.Navigation;
using DORVINIX.RealEstate;
using System.Drawing;
using System.Drawing.Printing;
using DORVINIX.Properties;

namespace DORVINIX.Controls
{
    public class ControlManager
    {
        WelcomeProfileScreen fWelcomeProfileScreen;
        ProfileNavigationTreeView fProfileNavigationTreeView;
        PropertyNavigationTreeView fPropertyNavigationTreeView;
        /// <summary>
        /// Points at either the profile tree or the property tree. It starts at the profile tree,
        /// OpenProperty switches it to the property tree and CloseProperty switches it back.
        /// </summary>
        NavigationTreeView fActiveNavigationTree;
        /// <summary>
        /// One button reused for every open property: OpenProperty adds it to the left title strip
        /// and CloseProperty removes it.
        /// </summary>
        ToolStripButton fCloseButton;

        /// <summary>
        /// Its ImageList is shared by both navigation trees.
        /// </summary>
        TreeViewImageList fTreeViewImageList;

        /* FORMS */
        NewStringForm fNewStringForm;
        ObjectSelectionForm fObjectSelectionForm;

        /* PRINTING */
        PrintDialog fPrintDialog;
        /// <summary>
        /// The only document this class prints. fPrintDialog edits its PrinterSettings, and
        /// PrintRows attaches a page handler for each print job.
        /// </summary>
        PrintDocument fPrintDocument;

        /* FINANCE */
        MortgageCalculatorControl fMortgageCalculatorControl;
        MAOAnalyzerControl fMAOAnalyzerControl;

        HelpIndexForm fHelpIndexForm;
        AboutBox fAboutBox;
        OptionsPanel fOptionsPanel;
        TaskRecurrenceForm fTaskRecurrenceForm;
        InformationPanel fInformationPanel;
        NewContactForm fNewContactForm;
        NewCompForm fNewCompForm;
        NewCostForm fNewCostForm;

        TextMenuStrip fTextMenuStrip;

        TreeObjectSelectionForm fTreeObjectSelectionForm;

        /// <summary>
        /// Null until PostLogin runs.
        /// </summary>
        MonthPanel fMonthPanel;

        WebBrowser fWebBrowser;

        public ControlManager ()
        {
            fWelcomeProfileScreen = new WelcomeProfileScreen ();


            // Created before the navigation trees, which take its ImageList in their constructors.
            fTreeViewImageList = new TreeViewImageList ();

            fNewStringForm = new NewStringForm ();
            fObjectSelectionForm = new ObjectSelectionForm ();
            fMortgageCalculatorControl = new MortgageCalculatorControl ();
            fMAOAnalyzerControl = new MAOAnalyzerControl ();

            fHelpIndexForm = new HelpIndexForm ();
            fAboutBox = new AboutBox ();

            fOptionsPanel = new OptionsPanel ();

            fInformationPanel = new InformationPanel ();

            fTaskRecurrenceForm = new TaskRecurrenceForm ();

            fNewContactForm = new NewContactForm ();
            fNewCompForm = new NewCompForm ();
            fNewCostForm = new NewCostForm ();

            fTextMenuStrip = new TextMenuStrip ();

            fTreeObjectSelectionForm = new TreeObjectSelectionForm ();

            fWebBrowser = new WebBrowser ();

            fProfileNavigationTreeView = new ProfileNavigationTreeView (fTreeViewImageList.ImageList);
            // The profile tree stays active until OpenProperty runs.
            fActiveNavigationTree = fProfileNavigationTreeView;
            fPropertyNavigationTreeView = new PropertyNavigationTreeView (fTreeViewImageList.ImageList);

            fCloseButton = new ToolStripButton (Resources.CloseWhite14Transparent);
            // Lime pixels in the icon are drawn transparent.
            fCloseButton.ImageTransparentColor = Color.Lime;
            fCloseButton.ToolTipText = "Close";
            fCloseButton.Alignment = ToolStripItemAlignment.Right;
            fCloseButton.AutoSize = false;
            fCloseButton.Size = new Size (18, 18);
            // Closes the property in the active user profile first, then rebuilds the panes for
            // the profile view, whose left title is read from that profile.
            fCloseButton.Click += delegate (object b, EventArgs c)
            {
                Program.ActiveUserProfile.CloseProperty ();
                Program.ControlManager.CloseProperty ();
            };

            fPrintDialog = new PrintDialog ();
            // Only whole-document printing is offered: there is no current-page, page-range,
            // selection or print-to-file choice.
            fPrintDialog.AllowCurrentPage = false;
            fPrintDialog.AllowPrintToFile = false;
            fPrintDialog.AllowSelection = false;
            fPrintDialog.AllowSomePages = false;

            fPrintDocument = new PrintDocument ();
            // Binding the document makes the dialog show and store settings in
            // fPrintDocument.PrinterSettings, which ShowPrintDialog and PrintRows then read.
            fPrintDialog.Document = fPrintDocument;
        }

        /// <summary>
        /// Must run before MonthPanel is used, and each call replaces the panel with a new one.
        /// </summary>
        public void PostLogin ()
        {
            fMonthPanel = new MonthPanel ();
        }
        #region -- Properties --

        public MonthPanel MonthPanel
        {
            get { return fMonthPanel; }
        }

        public WebBrowser WebBrowser
        {
            get { return fWebBrowser; }
        }

        public TreeObjectSelectionForm TreeObjectSelectionForm
        {
            get { return fTreeObjectSelectionForm; }
        }

        public TextMenuStrip TextMenuStrip
        {
            get { return fTextMenuStrip; }
        }

        public NewCostForm NewCostForm
        {
            get { return fNewCostForm; }
        }

        public NewCompForm NewCompForm
        {
            get { return fNewCompForm; }
        }

        public NewContactForm NewContactForm
        {
            get { return fNewContactForm; }
        }

        public WelcomeProfileScreen WelcomeProfileScreen
        {
            get { return fWelcomeProfileScreen; }
        }

        public NewStringForm NewStringForm
        {
            get { return fNewStringForm; }
        }

        public ObjectSelectionForm ObjectSelectionForm
        {
            get { return fObjectSelectionForm; }
        }

        public TaskRecurrenceForm TaskRecurrenceForm
        {
            get { return fTaskRecurrenceForm; }
        }

        public MortgageCalculatorControl MortgageCalculatorControl
        {
            get { return (fMortgageCalculatorControl); }
        }

        public MAOAnalyzerControl MAOAnalyzerControl
        {
            get { return fMAOAnalyzerControl; }
        }

        public OptionsPanel OptionsPanel
        {
            get { return fOptionsPanel; }
        }


        internal AboutBox AboutBox
        {
            get { return fAboutBox; }
        }

        public HelpIndexForm HelpIndexForm
        {
            get { return fHelpIndexForm; }
        }

        /// <summary>
        /// The tree in which AddItem navigates and from which TaskDataGridViewType removes deleted
        /// tasks.
        /// </summary>
        public NavigationTreeView ActiveNavigationTree
        {
            get { return fActiveNavigationTree; }
        }

        public InformationPanel InformationPanel
        {
            get { return fInformationPanel; }
        }

        public ProfileNavigationTreeView ProfileNavigationTreeView
        {
            get { return fProfileNavigationTreeView; }
        }



        public PropertyNavigationTreeView PropertyNavigationTreeView
        {
            get { return fPropertyNavigationTreeView; }
        }

        public TreeViewImageList TreeViewImageList
        {
            get { return fTreeViewImageList; }
        }
        #endregion

        /// <summary>
        /// Returns only OK or Cancel: any dialog result other than OK is reported as Cancel, with
        /// copies set to 0. printerName is read from the document's settings in both cases, so
        /// after a cancel it holds the printer that was already selected.
        /// </summary>
        public DialogResult ShowPrintDialog (string documentName, out string printerName, out int copies)
        {
            fPrintDocument.DocumentName = documentName;

            DialogResult d = fPrintDialog.ShowDialog ();

            printerName = fPrintDialog.Document.PrinterSettings.PrinterName;

            if (d == DialogResult.OK)
            {
                copies = fPrintDialog.PrinterSettings.Copies;

                return (DialogResult.OK);
            }
            else
            {
                copies = 0;
                return (DialogResult.Cancel);
            }
        }

        /// <summary>
        /// Asks the header text, then the printer and copies, and prints on that printer the
        /// header text, the header row and one line per row, in equal columns.
        /// </summary>
        public void PrintRows (List<string> headers, List<List<string>> rows)
        {
            DialogResult result = fNewStringForm.ShowDialog ("Document Header Text", "Header Text:");
            if (result == DialogResult.OK)
            {
                string headerText = fNewStringForm.String;
                int copies;
                string printerName;
                result = ShowPrintDialog ("Print...", out printerName, out copies);
                if (result == DialogResult.OK)
                {
                    fPrintDocument.PrinterSettings.PrinterName = printerName;
                    // The count came from the short PrinterSettings.Copies, so casting it back
                    // loses nothing.
                    fPrintDocument.PrinterSettings.Copies = (short)copies;
                    // Each page starts with the header text and the header row, then takes the
                    // rows that fit below them.
                    int next = 0;
                    // next is captured by the handler and keeps its value between PrintPage calls,
                    // so each page resumes at the first row the previous page could not fit.
                    PrintPageEventHandler printPage = delegate (object sender, PrintPageEventArgs e)
                    {
                        // The page is drawn in points, the page unit in which Mono puts text where
                        // it puts the margins; the margins are in hundredths of an inch.
                        e.Graphics.PageUnit = GraphicsUnit.Point;
                        // Multiplying by 0.72 turns hundredths of an inch into points, at 72 per
                        // inch: a margin of 100 becomes 72 pt and a width of 650 becomes 468 pt.
                        RectangleF margins = new RectangleF (e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f,
                            e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
                        Font font = SystemFonts.DefaultFont;
                        float lineHeight = font.GetHeight (e.Graphics);
                        float y = margins.Top;
                        e.Graphics.DrawString (headerText, font, Brushes.Black, margins.Left, y);
                        // Moving down two lines leaves one blank line between the header text and
                        // the header row.
                        y += 2 * lineHeight;
                        PrintRow (e.Graphics, margins, headers, y, font);
                        y += lineHeight;
                        // A row is printed only if its full line height still fits above the
                        // bottom margin. With an empty rows list the page holds just the header
                        // text and the header row.
                        for (; next < rows.Count && y + lineHeight <= margins.Bottom; next++)
                        {
                            PrintRow (e.Graphics, margins, rows[next], y, font);
                            y += lineHeight;
                        }
                        // Another page is requested while rows remain, and printing ends once
                        // every row has been drawn.
                        e.HasMorePages = next < rows.Count;
                    };
                    fPrintDocument.PrintPage += printPage;
                    try
                    {
                        fPrintDocument.Print ();
                    }
                    finally
                    {
                        // Detaching in finally keeps the shared document from collecting handlers,
                        // so a later PrintRows call does not run this job's handler again, even if
                        // Print threw.
                        fPrintDocument.PrintPage -= printPage;
                    }
                }
            }
        }

        /// <summary>
        /// Prints the cells one line high in equal columns across the margins, each cut at its
        /// column's edge.
        /// </summary>
        private static void PrintRow (Graphics graphics, RectangleF margins, List<string> cells, float y, Font font)
        {
            // Example: a 468 pt wide area with 3 cells gives 156 pt columns starting at Left,
            // Left+156 and Left+312. An empty list draws nothing.
            float width = margins.Width / cells.Count;
            for (int i = 0; i < cells.Count; i++)
            {
                RectangleF cell = new RectangleF (margins.Left + i * width, y, width, font.GetHeight (graphics));
                graphics.DrawString (cells[i], font, Brushes.Black, cell);
            }
        }

        public void OpenProperty (Property p)
        {
            // The left pane shows the property's navigation tree under the property's name, with
            // that tree's toolbar.
            MainWindowManager left = new MainWindowManager ();
            left.Title = p.Name;

            // Binds the shared property tree to this property; CloseProperty later calls its
            // Cleanup.
            fPropertyNavigationTreeView.Property = p;

            left.Control = fPropertyNavigationTreeView;
            left.ToolStripManager = fPropertyNavigationTreeView.ToolStripManager;

            // From here on, AddItem navigates and deleted tasks are removed in the property tree.
            fActiveNavigationTree = fPropertyNavigationTreeView;

            MainWindowManager right = new MainWindowManager ();
            right.Title = "Property";
            // The right pane gets an empty toolbar.
            right.ToolStripManager = new ToolStripManager ();

            // ConfigureData is called only after Object is set, so it runs against this property.
            fInformationPanel.Object = p;
            fInformationPanel.ConfigureData ();

            right.Control = fInformationPanel;

            Program.MainForm.MainPanel.LeftWindowManager = left;
            Program.MainForm.MainPanel.RightWindowManager = right;

            // CloseProperty removes this same button again.
            Program.MainForm.MainPanel.LeftTitleToolStrip.Items.Add (fCloseButton);
        }

        internal void CloseProperty ()
        {
            // The property tree is cleaned up before the profile view replaces it in the left
            // pane.
            fPropertyNavigationTreeView.Cleanup ();

            fActiveNavigationTree = fProfileNavigationTreeView;

            MainWindowManager left = new MainWindowManager ();
            left.Title = Program.ActiveUserProfile.BasicData.ProfileName;
            left.Control = fProfileNavigationTreeView;
            left.ToolStripManager = fProfileNavigationTreeView.ToolStripManager;

            MainWindowManager right = new MainWindowManager ();
            right.Title = "Welcome";
            right.ToolStripManager = new ToolStripManager ();

            // Gives the welcome screen the current profile before it is shown in the right pane.
            Program.ControlManager.WelcomeProfileScreen.Profile = Program.ActiveUserProfile;

            right.Control = Program.ControlManager.WelcomeProfileScreen;


            Program.MainForm.MainPanel.LeftWindowManager = left;
            Program.MainForm.MainPanel.RightWindowManager = right;

            Program.MainForm.MainPanel.LeftTitleToolStrip.Items.Remove (fCloseButton);
        }

        /// <summary>
        /// Always navigates to the added item.
        /// </summary>
        internal void AddItem (object o)
        {
            AddItem (o, true);
        }

        /// <summary>
        /// The profile tree always receives the item, and the property tree receives it only while
        /// the profile has an active property, so both stay in step while one is open. Navigation
        /// then happens in whichever tree is active.
        /// </summary>
        internal void AddItem (object o, bool navigateTo)
        {

            fProfileNavigationTreeView.AddItem (o);

            if (Program.ActiveUserProfile.ActiveProperty != null)
            {
                fPropertyNavigationTreeView.AddItem (o);
            }

            if (navigateTo == true)
            {
                fActiveNavigationTree.NavigateTo (o);
            }
        }
    }
}
