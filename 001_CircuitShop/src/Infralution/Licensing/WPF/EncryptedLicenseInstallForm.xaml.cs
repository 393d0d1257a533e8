using System;
using System.Windows;
using System.Windows.Controls;
using LicenseMessages;

namespace Infralution.Licensing.WPF
{
    public partial class EncryptedLicenseInstallForm : Window
    {
        private string productName;
        private EncryptedLicense installedLicense;
        private EncryptedLicenseProvider licenseProvider;

        public EncryptedLicenseInstallForm()
        {
            InitializeComponent();
        }

        public EncryptedLicenseProvider LicenseProvider
        {
            get
            {
                // Throws until a ShowDialog overload supplies the provider. Code that tolerates
                // null reads the field instead.
                if (licenseProvider == null)
                    throw new InvalidOperationException(StringTable.ReadPooledString(9744));
                return licenseProvider;
            }
        }

        public string ProductName
        {
            get
            {
                // An explicitly set name wins. Otherwise the provider's product name is cached on
                // first read once a provider exists.
                if (productName == null && licenseProvider != null)
                {
                    productName = licenseProvider.Parameters.ProductName;
                }
                return productName;
            }
            set
            {
                productName = value;
            }
        }

        public EncryptedLicense InstalledLicense
        {
            get { return installedLicense; }
            set { installedLicense = value; }
        }

        public bool AllowMultilineKeys
        {
            // Lets Enter insert line breaks, so keys pasted across several lines fit in the box.
            get { return keyTextBox.AcceptsReturn; }
            set { keyTextBox.AcceptsReturn = value; }
        }

        public EncryptedLicense ShowDialog(EncryptedLicenseProvider licenseProvider, EncryptedLicense installedLicense)
        {
            if (licenseProvider == null)
                throw new ArgumentNullException(StringTable.ReadPooledString(9791));
            // Must be set before base.ShowDialog, because Window_Loaded reads it during the modal
            // show.
            this.licenseProvider = licenseProvider;
            InstalledLicense = installedLicense;
            base.ShowDialog();
            // Returns the newly installed license after OK, null after uninstall, or the passed-in
            // license on cancel.
            return this.installedLicense;
        }

        public EncryptedLicense ShowDialog(EncryptedLicenseProvider licenseProvider, EncryptedLicense installedLicense, string productName)
        {
            // Set first, so Loaded formats the texts with this name rather than the provider's.
            ProductName = productName;
            return ShowDialog(licenseProvider, installedLicense);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Without a provider, for example after the plain ShowDialog, the texts stay
            // unformatted.
            if (licenseProvider == null)
                return;

            Title = string.Format(global::Infralution.Licensing.WPF.Resources.EncryptedLicenseInstallForm.Window_Title, ProductName);
            // The resource text is used as a format string, with the product name as argument 0.
            messageLabel.Text = string.Format(messageLabel.Text, ProductName);
            uninstallButton.IsEnabled = installedLicense != null;
            if (installedLicense != null)
            {
                keyTextBox.Text = installedLicense.LicenseKey;
            }
        }

        protected virtual bool InstallLicenseKey(string key, string name)
        {
            if (key == null)
            {
                LicenseUtilities.G(StringTable.ReadPooledString(9822), StringTable.ReadPooledString(9845));
                return false;
            }
            if (name == null)
            {
                LicenseUtilities.G(StringTable.ReadPooledString(9870), StringTable.ReadPooledString(9895));
                return false;
            }

            // Trim first, so whitespace around a pasted key or name does not fail validation or
            // the checksum.
            key = key.Trim();
            name = name.Trim();
            EncryptedLicense license = LicenseProvider.ValidateLicenseKey(key);
            if (license == null)
            {
                string message = string.Format(Messages.InvalidKeyMsg, key);
                LicenseUtilities.G(Messages.InvalidKeyTitle, message);
            }
            else
            {
                string productInfo = license.ProductInfo;
                // The key's ProductInfo must equal the checksum of the trimmed name, which ties
                // the key to that user name.
                string checksum = LicenseUtilities.Checksum(name, 4, true);
                if (productInfo == checksum)
                {
                    LicenseProvider.InstallLicense(license);
                    installedLicense = license;
                }
                else
                {
                    LicenseUtilities.G(StringTable.ReadPooledString(9870), StringTable.ReadPooledString(9954) + name + StringTable.ReadPooledString(9983));
                    // A name mismatch clears the license, so nothing is installed and the method
                    // returns false.
                    license = null;
                }
            }
            return license != null;
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            if (InstallLicenseKey(keyTextBox.Text, nameTextBox.Text))
            {
                // The dialog closes only on success, so a failed attempt stays open for
                // correction.
                DialogResult = true;
                Close();
            }
        }

        private void uninstallButton_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show(Messages.ConfirmUninstallMsg, Messages.ConfirmUninstallTitle, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                LicenseProvider.UninstallLicense();
                // Clearing the field makes ShowDialog return null.
                installedLicense = null;
                Close();
            }
        }

        private void keyText_TextChanged(object sender, TextChangedEventArgs e)
        {
            string text = keyTextBox.Text;
            okButton.IsEnabled = text != null && text.Trim().Length > 0;
        }

        private void nameText_TextChanged(object sender, TextChangedEventArgs e)
        {
            string text = nameTextBox.Text;
            okButton.IsEnabled = text != null && text.Trim().Length > 0;
        }
    }
}
