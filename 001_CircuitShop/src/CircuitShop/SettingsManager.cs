using System;
using System.IO;
using System.Xml.Serialization;
using Utilities;

namespace CircuitShop
{
    /// <summary>
    /// Keeps the main window's state and the recent files in one plain XML file in the user's
    /// application-data folder. Loaded before the main window is built, saved on exit.
    /// </summary>
    public class SettingsManager
    {
        private static readonly string settingsPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CircuitShop", "settings.xml");

        public static SettingsManager Current = new SettingsManager();

        public WindowStateInfo MainWindowState = new WindowStateInfo();
        public MruInfo RecentFiles = new MruInfo();

        public static void OnStartup()
        {
            if (!File.Exists(settingsPath))
                return;
            using (FileStream stream = File.OpenRead(settingsPath))
                Current = (SettingsManager)new XmlSerializer(typeof(SettingsManager)).Deserialize(stream);
        }

        public static void OnExit()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(settingsPath));
            using (FileStream stream = File.Create(settingsPath))
                new XmlSerializer(typeof(SettingsManager)).Serialize(stream, Current);
        }
    }
}
