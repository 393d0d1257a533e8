using System.Windows;
using System.Windows.Markup;
using DrawToolsLib;
using System.Windows.Forms;

namespace DialogLib 
{
    /// <summary>
    /// Interaction logic for DialogEditText.xaml
    /// </summary>

    public partial class DialogEditText : Window
    {
        private static DialogEditText dlg;

        public DialogEditText()
        {
            InitializeComponent();

            dlg = null;
        }

        /// <summary>
        /// Returns an edited copy in _newObj on OK or null on Cancel; _oldObj must be a
        /// GraphicsText or the cast throws.
        /// </summary>
        public static void EditGraphicsTextDialog(TBasicObject _oldObj, ref TBasicObject _newObj)
        {
            GraphicsText oldObj = (GraphicsText)_oldObj;
            GraphicsText newObj = null;

            dlg = new DialogEditText();
            dlg.Owner = globals.mainWindow;
            dlg.TextInput.Text = oldObj.Text;
            // Focus then a zero-length selection at the end places the caret after the existing
            // text.
            dlg.TextInput.Focus();
            dlg.TextInput.Select(dlg.TextInput.Text.Length, 0);
            bool done = dlg.ShowDialog().Value;
            if (done) {
                // The user selected the OK button.  Pass the contents of
                //  the text box to the calling application
                newObj = (GraphicsText)oldObj.CopyOf();
                newObj.Text = dlg.TextInput.Text;
            } else {
                // The user selected the CANCEL button
                newObj = null;    // NULL indicates a CANCEL
            }
            _newObj = newObj;
        }
       
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // The user pressed 'OK'.  Close the dialog.
            // NOTE: Returned boolean should true if user pressed 'OK', but is
            // otherwise irrelevant.
            dlg.DialogResult = true;
            dlg.Close();
        }

        /// <summary>
        ///  Leave dialog and return nothing
        /// </summary>
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            // The user selected the 'Cancel' button
            dlg.DialogResult = false;
            dlg.Close();
        }

        /// <summary>
        /// Call up help file
        /// </summary>
        private void helpButton_Click(object sender, RoutedEventArgs e)
        {
            Help.ShowHelp(null, Definitions.defaultHelpFileName, HelpNavigator.KeywordIndex, global::Resources.StringDecoder.DecodeString(3904));
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
