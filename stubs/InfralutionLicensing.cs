// Stand-in, not the real library: the outside licensing library that Infralution.Licensing.WPF
// comes from is not served by any package registry. This file gives only the members of
// EncryptedLicenseProvider and LicenseUtilities that 001_CircuitShop calls. The product's licence
// parameters are not in the sources, so no key validates: ValidateLicenseKey refuses every key,
// and nothing here makes a key or lets a start, setting or date pass the check.
using System.Text;
using System.Windows;

namespace Infralution.Licensing.WPF
{
    /// <summary>
    /// The licence parameters of a product; only its name is known here.
    /// </summary>
    public class EncryptedLicenseParameters
    {
        private readonly string productName;

        public EncryptedLicenseParameters(string productName)
        {
            this.productName = productName;
        }

        public string ProductName
        {
            get { return productName; }
        }
    }

    /// <summary>
    /// Validates, installs and uninstalls the licence of one product. The installed licence is
    /// kept for the run of the program only.
    /// </summary>
    public class EncryptedLicenseProvider
    {
        private readonly EncryptedLicenseParameters parameters;
        private EncryptedLicense installedLicense;

        public EncryptedLicenseProvider(string productName)
        {
            parameters = new EncryptedLicenseParameters(productName);
        }

        public EncryptedLicenseParameters Parameters
        {
            get { return parameters; }
        }

        /// <summary>
        /// The licence installed through InstallLicense, or null.
        /// </summary>
        public EncryptedLicense InstalledLicense
        {
            get { return installedLicense; }
        }

        /// <summary>
        /// Returns the licence that a key holds, or null when the key is not valid. Without the
        /// product's licence parameters no key can be checked, so every key is refused.
        /// </summary>
        public EncryptedLicense ValidateLicenseKey(string key)
        {
            return null;
        }

        public void InstallLicense(EncryptedLicense license)
        {
            installedLicense = license;
        }

        public void UninstallLicense()
        {
            installedLicense = null;
        }
    }

    public static class LicenseUtilities
    {
        private const string HexDigits = "0123456789ABCDEF";

        /// <summary>
        /// Shows an error message.
        /// </summary>
        public static void G(string title, string message)
        {
            MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// A plain checksum over the text, given as the last <paramref name="length"/> hex digits
        /// of a running sum (leading zeros beyond 16 digits).
        /// </summary>
        public static string Checksum(string text, int length, bool ignoreCase)
        {
            if (ignoreCase)
                text = text.ToUpperInvariant();
            ulong sum = 0;
            foreach (char c in text)
                sum = sum * 31 + c;
            StringBuilder result = new StringBuilder(new string('0', length));
            for (int i = length - 1; i >= 0 && sum != 0; i--)
            {
                result[i] = HexDigits[(int)(sum % 16)];
                sum /= 16;
            }
            return result.ToString();
        }
    }
}
