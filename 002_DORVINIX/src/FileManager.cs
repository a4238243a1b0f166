using System;
using System.IO;

using DORVINIX.RealEstate;

namespace DORVINIX
{
    /// <summary>
    /// Where the program keeps its files: the program's own folder, and under it one folder per
    /// profile in "Profiles". Paths below the base are joined with backslashes, as the rest of the
    /// program does.
    /// </summary>
    public class FileManager
    {
        private string fBasePath;

        public FileManager()
        {
            fBasePath = AppDomain.CurrentDomain.BaseDirectory;
            // Callers append file names directly, as in BasePath + "Initialization.xml".
            if (!fBasePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                fBasePath += Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// The program's folder, ending with a separator.
        /// </summary>
        public string BasePath
        {
            get { return fBasePath; }
        }

        /// <summary>
        /// The folder that holds one folder per profile, ending with a separator.
        /// </summary>
        public string ProfilesPath
        {
            get { return fBasePath + "Profiles\\"; }
        }

        /// <summary>
        /// The file of a property of the active profile: its profile index in the profile's
        /// "Properties" folder, which UserProfile.Save and CloseProperty create.
        /// </summary>
        public string GetPropertyFilePath(Property property)
        {
            return ProfilesPath + Program.ActiveUserProfile.BasicData.ProfileName + "\\Properties\\" + property.ProfileIndex + ".xml";
        }
    }
}
