using System;
using System.Windows.Forms;

using Microsoft.VisualBasic.Devices;
using System.Media;

using Galvevex.Scripting;
using System.IO;
using System.Xml;

using DORVINIX.Core;
using DORVINIX.Finance;
using DORVINIX.People;
using DORVINIX.RealEstate;
using DORVINIX.UI;
using DORVINIX.UI.Types;
using DORVINIX.ErrorReporting;

namespace DORVINIX
{
	/// <summary>
	/// Provides program execution and state logic for DORVINIX.
	/// 
	/// Program also contains file saving/loading logic and user interface updating logic.  Program
	/// also contains a Keyboard object which allows interfacing with the user's keyboard.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// Filesystem access and IO management.
		/// </summary>
        private static FileManager fFileManager;
        
        /// <summary>
        /// Program execution support objects.
        /// </summary>
        private static Execution fExecution;
        
        private static DORVINIX.Controls.ControlManager fControlManager;
        
		/// <summary>
		/// GUI frame - serves as the context containing all GUI components.
		/// </summary>
        private static MainForm fMainForm;
        
        /// <summary>
        /// Container of user settings data specific to DORVINIX.
        /// </summary>
        private static OptionsManager fOptionsManager;
        
        /// <summary>
        /// Keyboard object which allows interaction with the user's keyboard.  All references
        /// to keyboard input and keyboard state will refer to this object.
        /// </summary>
        private static Keyboard fKeyboard;
        
        /// <summary>
        /// ActiveUserProfile is a container of data and lists which define the active user
        /// profile data.
        /// </summary>
        private static DORVINIX.Core.UserProfile fActiveUserProfile;
        
        /// <summary>
        /// UI management object.
        /// </summary>
        private static DORVINIX.UI.UIManager fUIManager;
        
        private static DORVINIX.Controls.CostManager fCostManager;
        
        private static DORVINIX.Controls.ProgressForm fProgressForm;
        private static DORVINIX.Controls.ProgressForm2 fProgressForm2;
        
        private static SoundPlayer fSoundPlayer;
        
        /// <summary>
        /// Program entry point.  Initializes all global GUI elements and entry logic.  If the
        /// 'Quit' button is pressed, the program will close.  If the login button is clicked,
        /// the MainForm object and supporting logic will be shown and execution will continue
        /// until the program exits.
        /// </summary>
        [STAThread]
	    private static void Main() 
	    {		        
	        fFileManager = new FileManager();
	        fExecution = new Execution();
	        
	        Application.EnableVisualStyles();
	        
	        fUIManager = new UIManager();
	        
	        fCostManager = new DORVINIX.Controls.CostManager();
	        fFileManager = new FileManager();
	        
	        fProgressForm = new DORVINIX.Controls.ProgressForm();
	        fProgressForm2 = new DORVINIX.Controls.ProgressForm2();
	        
	        fSoundPlayer = new SoundPlayer();
	        bool soundLoaded = false;
	        if (File.Exists(@"C:\WINDOWS\Media\Windows XP Start.wav"))
	        {
	            fSoundPlayer.SoundLocation = @"C:\WINDOWS\Media\Windows XP Start.wav";
	            soundLoaded = true;
	        }
	        else if (File.Exists(@"C:\WINDOWS\Media\Windows Navigation Start.wav"))
	        {
	            fSoundPlayer.SoundLocation = @"C:\WINDOWS\Media\Windows Navigation Start.wav";
	            soundLoaded = true;
	        }
	        if (soundLoaded == true)
	           fSoundPlayer.LoadAsync();
	        
	        fControlManager = new DORVINIX.Controls.ControlManager();
	        
	        fMainForm = new MainForm();
	        
	        fOptionsManager = new OptionsManager();
	        fKeyboard = new Keyboard();
            
            MainForm.ShowWelcomeScreen(fExecution.RegisteredProfiles);
	        
	        #if !DEBUG
	        // An exception in an event handler never leaves Application.Run, so it is reported
	        // here as in the catch below, and the program ends. Under Mono the loop of an open
	        // dialog would take the quit that Application.Exit posts, so the dialogs are closed
	        // first, which ends their loops, and Application.Exit runs once they have ended.
	        Application.ThreadException += delegate(object sender, System.Threading.ThreadExceptionEventArgs e)
	        {
	            ReportFatalError(e.Exception);
	            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
	            {
	                if (Application.OpenForms[i].Modal)
	                    Application.OpenForms[i].Close();
	            }
	            MainForm.BeginInvoke(new MethodInvoker(Application.Exit));
	        };
	        try
	        {        
	        #endif
    	        
                Application.Run(MainForm);
            
	        #if !DEBUG    
	        }
	        catch (Exception e)
	        {
	            ReportFatalError(e);
	        }
	        finally
	        {
	            if (ActiveUserProfile != null)
	               ActiveUserProfile.Save();
	        }
	        #endif
	    }
	    
	    private static void ReportFatalError(Exception e)
	    {
	        XmlErrorReporter report = new XmlErrorReporter();
	        report.OpenErrorReports();
	        report.AddErrorReport(e);
	        report.SaveErrorReports();
	        
	        MessageBox.Show("DORVINIX has encountered an error and needs to shut down.  A report of this error has been saved\nand the problem will be corrected in the next patch released.\nBluepeak Software apologizes for any inconvenience.\n\nSend questions and comments to feedback@bluepeak.example.", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
	    }
        
	    /// <summary>
        /// Filesystem access and IO management.
        /// </summary>
        public static FileManager FileManager
        {
            get { return fFileManager; }
        }
        
        public static SoundPlayer SoundPlayer
        {
            get { return fSoundPlayer; }
        }
        
        /// <summary>
        /// Provides global access to the DORVINIX ControlManager object.
        /// </summary>
        public static DORVINIX.Controls.ControlManager ControlManager
        {
            get { return fControlManager; }
        }
        
        /// <summary>
        /// Provides global access to the MainForm object.
        /// </summary>
        public static MainForm MainForm
        {
            get { return fMainForm; }
        }
		
		/// <summary>
		/// Provides global access to the active UserProfile data.
		/// </summary>
		public static UserProfile ActiveUserProfile
		{
		    get { return fActiveUserProfile; } 
		}
		
		public static OptionsManager OptionsManager
		{
		    get { return fOptionsManager; }
		}
		
		/// <summary>
		/// Provides global access to the Keyboard object.
		/// </summary>
		public static Keyboard Keyboard
		{
		    get { return fKeyboard; }
		}
		
		/// <summary>
		/// Management object of the GUI.
		/// </summary>
		public static UIManager UIManager
		{
		    get { return fUIManager; }
		}
		
		/// <summary>
		/// Object which manages all aspects of the transaction and mortgage cost modeling.
		/// </summary>
		public static DORVINIX.Controls.CostManager CostManager
		{
		    get { return fCostManager; }
		}
		
		public static DORVINIX.Controls.ProgressForm ProgressForm
		{
		    get { return fProgressForm; }
		}
		
		public static DORVINIX.Controls.ProgressForm2 ProgressForm2
		{
		    get { return fProgressForm2; }
		}
		
		/// <summary>
		/// The method performs all login logic.
		/// </summary>
		public static void Login(BasicProfileData profileData)
		{
		    profileData.LastActiveDate = DateTime.Now;
		    profileData.InformationManager.Groups["Profile"]["LastActive"].Value = DateTime.Now;
		    fExecution.Save(profileData);
		    
		    UserProfile data = DORVINIX.Xml.XmlProfileLoader.LoadProfile(profileData);
		    
		    Login(data);
		    
		    ControlManager.PostLogin();
		}
		
		/// <summary>
		/// Attempt to verify user input with the specified profile.
		/// </summary>
		public static bool VerifyPassword(BasicProfileData data, string password)
		{
		    // only use hashcode.  otherwise user could guess hashcode itself, which
		    //  is the important portion of the password by failing because the hashcode of the
		    //  user password is the valid hashcode of the hashcode itself
		    if (password.GetHashCode().Equals(data.PasswordHash))
		        return true;
		    
		    return false;
		}
		
		/// <summary>
		/// Sets the ActiveUserProfile property to the specified value and displays a login form.
		/// </summary>
		/// <param name="profile">The profile listing.</param>
		public static void Login(UserProfile profile)
		{   
		    fActiveUserProfile = profile;
		    
		    MainForm.Login(ActiveUserProfile);
		}
		
		public static void Logout()
		{
		    MainForm.Logout();
		}
		
		public static void CreateNewProfile()
		{
		    using (DORVINIX.Controls.NewProfileForm newProfileForm = new DORVINIX.Controls.NewProfileForm())
		        newProfileForm.ShowDialog();
		}
		
		/// <summary>
		/// Registers the profile of a profile file the program wrote and lists it on the welcome
		/// screen: the file's "Profile" element gives the profile data, and the file, with the
		/// Properties folder beside it, is copied into the profile's folder. A taken name is refused.
		/// </summary>
		public static void LoadProfile(string file)
		{
		    XmlDocument doc = new XmlDocument();
		    doc.Load(file);
		    BasicProfileData data = new BasicProfileData();
		    // The fields write their values into the data, as when Execution reads Initialization.xml.
		    foreach (InformationField field in data.InformationManager.Groups["Profile"].InformationFields)
		        field.StringValue = doc.DocumentElement["Profile"][field.Name].InnerText;
		    
		    if (DORVINIX.Controls.NewProfileForm.RefuseTakenName(data.ProfileName, "Load Profile"))
		        return;
		    
		    string folder = FileManager.ProfilesPath + data.ProfileName + "\\";
		    Directory.CreateDirectory(folder);
		    File.Copy(file, folder + data.ProfileName + ".xml");
		    string properties = Path.Combine(Path.GetDirectoryName(file), "Properties");
		    if (Directory.Exists(properties))
		    {
		        Directory.CreateDirectory(folder + "Properties");
		        foreach (string propertyFile in Directory.GetFiles(properties))
		            File.Copy(propertyFile, folder + "Properties\\" + Path.GetFileName(propertyFile));
		    }
		    
		    fExecution.Save(data);
		    MainForm.AddWelcomeProfile(data);
		}
		
		public static void ShowProgress(string title, string message, int progress)
		{
		    fProgressForm.Text = title;
		    fProgressForm.Message = message;
		    fProgressForm.Progress = progress;
		    
		    fProgressForm.Show();
		    fProgressForm.Refresh();
		}
		
		private static InitializationData ReadInitializationFile()
		{
		    InitializationData data = new InitializationData();
		    ScriptManager manager = new ScriptManager();
            manager.AddStringFormatter(new StringReplacement("_", " "));
            manager.FormatItemIdentifiers = true;
            manager.FormatSectionIdentifiers = true;
            ScriptData scriptData = manager.ParseFile(FileManager.BasePath + @"\Initialization.ini");
            BasicProfileData profileData;
		    
		    foreach (ScriptSection section in scriptData.Sections)
		    {
		        profileData = new BasicProfileData();
		        profileData.ProfileName = section.Identifier;
		        
		        foreach (ScriptItem item in section.Items)
		        {
		            switch (item.Identifier)
		            {
		                case "OpenDate":
		                    profileData.OpenDate = DateTime.Parse(item.Data);
		                    break;
		                    
		                case "LastActiveDate":
		                    profileData.LastActiveDate = DateTime.Parse(item.Data);
		                    break;
		                    
		                case "Icon":
		                    profileData.IconFile = item.Data;
		                    break;
		                    
		                case "IsPasswordProtected":
		                    profileData.IsPasswordProtected = bool.Parse(item.Data);
		                    break;
		                    
		                case "PasswordHash":
		                    profileData.PasswordHash = Int32.Parse(item.Data);
		                    break;
		                    
		                default:
		                    break;
		            }
		        }
		        
		        data.AddBasicProfileData(profileData);
		    }
		    
		    return data;
		}	    
		
		private static string[] FakePasswords = new string[] { "Forty-Seven", "47", "sqrt(2209)", "1/0.021276595745", "6.8556546004010^2" };
	}
}
