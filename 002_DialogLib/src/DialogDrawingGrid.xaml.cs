/*
 * Shows a modal dialog that edits a drawing grid's X size, Y size and grid-line display flag, and
 * hands back an edited copy or null. DrawingGridDialog fills the controls from the old grid info
 * and runs ShowDialog. The OK handler parses both sizes into newXGridSize and newYGridSize and
 * sets DialogResult true only when both parse. The copy is therefore built only after the sizes
 * have been parsed.
 */
using System.Windows;
using System.Windows.Controls;
using DrawToolsLib;
using Utilities;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Windows.Controls.Primitives;

namespace DialogLib
{
    public partial class DialogDrawingGrid : Window
    {
        /// <summary>
        /// Static handle through which the button handlers reach the controls and the parsed
        /// fields. The constructor clears it, so DrawingGridDialog assigns it after construction
        /// and before ShowDialog.
        /// </summary>
        private static DialogDrawingGrid theDialog = null;

        private TGridInfo currentGridInfo;
        private int newXGridSize;
        private int newYGridSize;

        public DialogDrawingGrid()
        {
            InitializeComponent();
            theDialog = null;
        }

        public static void DrawingGridDialog(TGridInfo _oldObj, ref TGridInfo _newObj)
        {
            TGridInfo oldObj = _oldObj;
            TGridInfo retVal = null; ;

            theDialog = new DialogDrawingGrid();
            theDialog.Owner = globals.mainWindow;
            theDialog.currentGridInfo = oldObj;
            theDialog.XGridSizeTextBox.Text = oldObj.XGridSize.ToString();
            theDialog.YGridSizeTextBox.Text = oldObj.YGridSize.ToString();
            theDialog.DisplayGridLinesCheckBox.IsChecked = oldObj.DisplayGridLines;
            // The cast works because ShowDialog returns false, not null, when the window closes
            // without DialogResult being set.
            bool userResult = (bool)theDialog.ShowDialog();
            if (userResult)
            {
                // Starting from a copy carries over any fields this dialog does not edit.
                retVal = oldObj.CopyOf();
                retVal.XGridSize = theDialog.newXGridSize;
                retVal.YGridSize = theDialog.newYGridSize;
                retVal.DisplayGridLines = theDialog.DisplayGridLinesCheckBox.IsChecked == true && theDialog.DisplayGridLinesCheckBox.IsChecked != null;
            }
            else
                retVal = null;

            _newObj = retVal;
        }

        #region OK Button

        // OK Button
        //
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            bool conversionResult;
            // Both sizes must lie in 1 to 5000. One converter serves X and Y, with only its
            // message text changed. A failed parse returns here, so the dialog stays open for
            // correction.
            TConvertIntControl convertControl = new TConvertIntControl(1, 5000, TConvertControlTest.CCTestBoth, "X dimension of the drawing grid", null, null);
            convertControl.parameterStr = "X dimension of the drawing grid";
            conversionResult = convertControl.ConvertAndValidateIntInRange(ref theDialog.newXGridSize, theDialog.XGridSizeTextBox.Text, this);
            if (!conversionResult)
                return;

            convertControl.parameterStr = "Y dimension of the drawing grid";
            conversionResult = convertControl.ConvertAndValidateIntInRange(ref theDialog.newYGridSize, theDialog.YGridSizeTextBox.Text, this);
            if (!conversionResult)
                return;

            theDialog.DialogResult = true;
            theDialog.Close();
        }
        #endregion

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            theDialog.DialogResult = false;
            theDialog.Close();
        }

        private void helpButton_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.Help.ShowHelp(null, Definitions.defaultHelpFileName, HelpNavigator.KeywordIndex, "Edit drawing grid");
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

    }
}
