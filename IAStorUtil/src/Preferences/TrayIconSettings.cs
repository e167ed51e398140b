using System.IO;
using System.Xml.Serialization;

namespace IAStorUtil.Preferences
{
    /// <summary>
    /// The tray icon's preferences, kept in NAISettings.xml in the user's preference folder: which
    /// balloon severities are shown, and whether the icon is shown at all.
    /// </summary>
    public class TrayIconSettings
    {
        private const string FILE_NAME = "NAISettings.xml";

        public bool ShowError { get; set; } = true;

        public bool ShowWarning { get; set; } = true;

        public bool ShowInfo { get; set; } = true;

        public bool ShowIcon { get; set; } = true;

        private static string FilePath => Path.Combine(SystemPreferencesBuilder.PathToUserFile, FILE_NAME);

        /// <summary>
        /// Reads the settings from the file; everything is shown when there is no file yet.
        /// </summary>
        public static TrayIconSettings Create()
        {
            if (!File.Exists(FilePath))
            {
                return new TrayIconSettings();
            }

            using (FileStream stream = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return (TrayIconSettings)new XmlSerializer(typeof(TrayIconSettings)).Deserialize(stream);
            }
        }

        public void Write()
        {
            using (FileStream stream = new FileStream(FilePath, FileMode.Create))
            {
                new XmlSerializer(typeof(TrayIconSettings)).Serialize(stream, this);
            }
        }
    }
}
