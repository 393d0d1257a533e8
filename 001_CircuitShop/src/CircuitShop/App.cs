using System;
using System.Windows;
using LicenseMessages;

namespace CircuitShop
{
    public class App : Application
    {
        public App()
        {
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // Settings are loaded before base raises Startup, so the window created from
            // StartupUri afterwards sees them.
            SettingsManager.OnStartup();
            base.OnStartup(e);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            SettingsManager.OnExit();
            base.OnExit(e);
        }

        public void InitializeComponent()
        {
            StartupUri = new Uri(StringTable.ReadPooledString(10251), UriKind.Relative);
        }

        /// <summary>
        /// WPF requires a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            App app = new App();
            app.InitializeComponent();
            app.Run();
        }
    }
}
