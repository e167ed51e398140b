using System;
using System.IO;

namespace IAStorUtil.Preferences
{
    /// <summary>
    /// Where the user's preference files are kept.
    /// </summary>
    public static class SystemPreferencesBuilder
    {
        /// <summary>
        /// The user's preference folder under the application data folder; created when missing.
        /// </summary>
        public static string PathToUserFile
        {
            get
            {
                return Directory.CreateDirectory(Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "StoragePreferences")).FullName;
            }
        }
    }
}
