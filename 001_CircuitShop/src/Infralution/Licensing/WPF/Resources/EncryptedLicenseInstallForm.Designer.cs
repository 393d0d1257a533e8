using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using LicenseMessages;

namespace Infralution.Licensing.WPF.Resources
{
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    public class EncryptedLicenseInstallForm
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal EncryptedLicenseInstallForm()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager(StringTable.ReadPooledString(9294), typeof(EncryptedLicenseInstallForm).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string cancelButton_Content
        {
            get { return ResourceManager.GetString(StringTable.ReadPooledString(9389), resourceCulture); }
        }

        public static string Label_Content1
        {
            get { return ResourceManager.GetString(StringTable.ReadPooledString(9430), resourceCulture); }
        }

        public static string Label_Content2
        {
            get { return ResourceManager.GetString(StringTable.ReadPooledString(9459), resourceCulture); }
        }

        public static string messageLabel_Text
        {
            get { return ResourceManager.GetString(StringTable.ReadPooledString(1581), resourceCulture); }
        }

        public static string okButton_Content
        {
            get { return ResourceManager.GetString(StringTable.ReadPooledString(9488), resourceCulture); }
        }

        public static string uninstallButton_Content
        {
            get { return ResourceManager.GetString(StringTable.ReadPooledString(9521), resourceCulture); }
        }

        public static string Window_Title
        {
            get { return ResourceManager.GetString(StringTable.ReadPooledString(1616), resourceCulture); }
        }
    }
}
