using System;
using System.Windows.Input;
using Infralution.Licensing.WPF;
using LicenseMessages;

namespace CircuitShop
{
    /// <summary>
    /// The licence-key commands: File > Uninstall Key and Help > Purchasing both open the key
    /// install form, where a purchased key is entered, or the installed one is uninstalled.
    /// </summary>
    public partial class MainWindow
    {
        private EncryptedLicenseProvider licenseProvider;

        private void BindLicenseCommands()
        {
            // FileUninstallKey carries its Ctrl+Shift+U gesture from CustomCommands.
            MainWindow.BindCommand(this, CustomCommands.FileUninstallKey,
                    LicenseKeyCommandHandler, LicenseKeyEnabled_Handler);
            MainWindow.BindCommand(this, CustomCommands.HelpPurchasing,
                    LicenseKeyCommandHandler, LicenseKeyEnabled_Handler);
        }

        /// <summary>
        /// The provider is made on first use, named with the application's title.
        /// </summary>
        private EncryptedLicenseProvider LicenseProvider
        {
            get
            {
                if (licenseProvider == null)
                    licenseProvider = new EncryptedLicenseProvider(AppStrings.ApplicationTitle);
                return licenseProvider;
            }
        }

        public void LicenseKeyCommandHandler(object sender, ExecutedRoutedEventArgs args)
        {
            EncryptedLicenseInstallForm form = new EncryptedLicenseInstallForm();
            form.Owner = this;
            form.ShowDialog(LicenseProvider, LicenseProvider.InstalledLicense);
        }

        public void LicenseKeyEnabled_Handler(Object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
    }
}
