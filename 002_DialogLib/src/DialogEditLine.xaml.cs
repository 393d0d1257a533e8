/*
 * Runs a modal dialog that edits a graphics line's line type, arrow location, arrow width, arrow
 * length and area fill, and returns an edited copy or null on cancel. EditGraphicsLineDialog sets
 * each combo box through a table that maps an enum value to a list index. It fills the text boxes
 * from the old line and then shows the dialog. The OK handler parses width and length into
 * newWidth and newLength before setting DialogResult true. After acceptance, the selected indexes
 * are turned back into enum values and written onto a copy of the line.
 */
using System.Windows;
using System.Windows.Controls;
using DrawToolsLib;
using Utilities;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DialogLib
{
    public partial class DialogEditLine : Window
    {
        private static DialogEditLine theDialog = null;

        private int newWidth;
        private int newLength;

        public DialogEditLine()
        {
            InitializeComponent();
            theDialog = null;
        }

        /// <summary>
        /// Static converters shared by every instance of the dialog. Each is built with lower bound
        /// 0, upper value -1, test CCTestGELower and the label used in its messages.
        /// </summary>
        static readonly TConvertIntControl widthConvertControl = new TConvertIntControl(0, -1, TConvertControlTest.CCTestGELower, "Line arrow width", null, null);
        static readonly TConvertIntControl lengthConvertControl = new TConvertIntControl(0, -1, TConvertControlTest.CCTestGELower, "Line arrow length", null, null);

        public static void EditGraphicsLineDialog(TBasicObject _oldObj, ref TBasicObject _newObj)
        {
            GraphicsLine oldObj = (GraphicsLine)_oldObj;
            GraphicsLine retVal = null;

            theDialog = new DialogEditLine();
            theDialog.Owner = globals.mainWindow;

            // ComboBox setup
            //
            Utilities.WindowsSupport.SetupComboBox(DialogEditLine.theDialog.LineTypeComboBox, GraphicsLine.lineTypeStr, GraphicsLine.lineTypeToIndex[(int)oldObj.LineType]);
            // The to-index tables used here and the index-to-enum tables used on acceptance must
            // invert each other. Otherwise an unchanged selection would come back as a different
            // line type or location.
            Utilities.WindowsSupport.SetupComboBox(DialogEditLine.theDialog.LocationComboBox, TArrowInfo.locationTypeStr, TArrowInfo.locationTypeToIndex[(int)oldObj.arrowInfo.Location]);
            theDialog.WidthTextBox.Text = oldObj.arrowInfo.Width.ToString();
            theDialog.LengthTextBox.Text = oldObj.arrowInfo.Length.ToString();
            theDialog.AreaFillCheckBox.IsChecked = oldObj.AreaFill;

            bool userResult = (bool)theDialog.ShowDialog();
            if (userResult)
            {
                // CopyOf returns the base type, so its result is cast back before the edited
                // fields are overwritten.
                retVal = (GraphicsLine)oldObj.CopyOf();
                retVal.LineType = GraphicsLine.indexToLineType[theDialog.LineTypeComboBox.SelectedIndex];
                retVal.arrowInfo.Location = TArrowInfo.indexToLocationType[theDialog.LocationComboBox.SelectedIndex];

                retVal.arrowInfo.Width = theDialog.newWidth;
                retVal.arrowInfo.Length = theDialog.newLength;
                retVal.AreaFill = theDialog.AreaFillCheckBox.IsChecked == true && theDialog.AreaFillCheckBox.IsChecked != null;
            }
            else
                retVal = null;

            _newObj = retVal;
        }

        #region OK Button

        // OK Button
        //
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            bool conversionResult;

            // Width is checked first, then length. The first failure returns with the dialog still
            // open, and DialogResult is set only when both pass.
            conversionResult = widthConvertControl.ConvertAndValidateIntInRange(ref theDialog.newWidth, theDialog.WidthTextBox.Text, this);
            if (!conversionResult)
                return;

            conversionResult = lengthConvertControl.ConvertAndValidateIntInRange(ref theDialog.newLength, theDialog.LengthTextBox.Text, this);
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
            System.Windows.Forms.Help.ShowHelp(null, Definitions.defaultHelpFileName, HelpNavigator.KeywordIndex, "Edit graphics line with arrow dialog");
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

    }
}
