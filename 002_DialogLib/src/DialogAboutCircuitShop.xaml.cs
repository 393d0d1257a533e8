using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using DrawToolsLib;

namespace DialogLib 
{
    /// <summary>
    /// Interaction logic for DialogAboutCircuitShop.xaml
    /// </summary>

    public partial class DialogAboutCircuitShop : Window {
        private static DialogAboutCircuitShop dlg;

        public DialogAboutCircuitShop()
        {
            InitializeComponent();

            dlg = null;
        }

        /// <summary>
        /// Both parameters are unused; the signature matches the other dialog entry points so
        /// callers can invoke them alike.
        /// </summary>
        public static void EditAboutCircuitShopDialog(TBasicObject _oldObj, ref TBasicObject _newObj)
        {
            dlg = new DialogAboutCircuitShop();

            // Put up dialog on same screen as program's main window
            dlg.Owner = globals.mainWindow;

            // Get Circuit Shop's version and assign to content of VersionLabel
            string ver = Definitions.thisExeVersion.NumberStr;
            string content = global::Resources.StringDecoder.DecodeString(4226) + ver + global::Resources.StringDecoder.DecodeString(4293);
            dlg.VersionLabel.Content = content;
            // The shared icon is cloned before being assigned so this window does not hold the
            // shared instance.
            dlg.LogoImage.Source = Definitions.csIcon.Clone();
            dlg.ShowDialog();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // The user pressed 'OK'.  Close the dialog.
            // NOTE: Returned boolean should true if user pressed 'OK', but is
            // otherwise irrelevant.
            dlg.DialogResult = true;
            dlg.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
