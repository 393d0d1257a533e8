/*
 * Edits a value slider in a modal dialog. EditValueSliderDialog fills the boxes from the old
 * slider, then blocks on ShowDialog. The OK handler turns the combo selection into a device type
 * and a value type, then checks the device id, both limits and their order, and stores the results
 * in instance fields. It closes the dialog only when every check passes. The entry method then
 * copies those fields onto a copy of the old slider, or returns null when the dialog did not end
 * with true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

using Utilities;
using DrawToolsLib;

namespace DialogLib
{
    /// <summary>
    /// Interaction logic for DialogEditValueSlider.xaml
    /// </summary>
    public partial class DialogEditValueSlider : Window
    {
        /// <summary>
        /// Points to the dialog now open, so the handlers and the static entry method reach the
        /// same window; one dialog at a time.
        /// </summary>
        static DialogEditValueSlider myThis = null;

        // newly created
        TValueSlider.TTargetDeviceTypeAndValue localTargetDeviceTypeAndValue;

        // used by OK button
        TObjectTypeEnum localTargetDeviceType;
        /// <summary>
        /// Set only by okButton_Click just before it sets DialogResult to true, then read by
        /// EditValueSliderDialog after ShowDialog returns.
        /// </summary>
        TObjectValueType localTargetValueType;
        int localTargetDeviceId;
        
        // slider range
        double localMinValue;
        /// <summary>
        /// Filled through validateDialogBoxValues; OK requires min to be less than or equal to max.
        /// </summary>
        double localMaxValue;

        /// <summary>
        /// Both limits accept any value and may end in a scale letter (k, m, ...); their order is checked
        /// separately on OK.
        /// </summary>
        private static readonly TConvertDoubleControl minValueControl =
            new TConvertDoubleControl(0.0, 0.0, TConvertControlTest.CCTestNeither, TConvertControlScale.CCScaleEnabled, Resource.strw872/*"Bad min-pot value"*/, null, null);
        private static readonly TConvertDoubleControl maxValueControl =
            new TConvertDoubleControl(0.0, 0.0, TConvertControlTest.CCTestNeither, TConvertControlScale.CCScaleEnabled, Resource.strw873/*"Bad max-pot value"*/, null, null);


        public DialogEditValueSlider()
        {
            InitializeComponent();
            // Cleared here; EditValueSliderDialog assigns the new instance right after
            // construction and before ShowDialog.
            myThis = null;
        }

        //************************************************************************************
        //  Function: EditValueSliderDialog
        //
        //************************************************************************************
        public static void EditValueSliderDialog(TBasicObject _oldObj, ref TBasicObject _newObj)
        {
            TValueSlider oldValueSliderObj = (TValueSlider)_oldObj;
            TValueSlider newValueSliderObj = null;

            myThis = new DialogEditValueSlider();
            myThis.Owner = globals.mainWindow;

            // Need to setup the combo box so that only previously/newly selected index shows up.
            TValueSlider.TTargetDeviceTypeAndValue localTargetDeviceTypeAndValue =
                TValueSlider.Map(oldValueSliderObj.TargetDeviceType, oldValueSliderObj.TargetValueType);

            // The combo index is the combined enum that Map builds from the old device type and
            // value type, so the matching entry starts selected. The local declared above hides
            // the field of the same name.
            WindowsSupport.SetupComboBox(myThis.TargetTypeComboBox, TValueSlider.targetDeviceTypeAndValueStr,
                (int)localTargetDeviceTypeAndValue);

            myThis.TargetDeviceIdTextBox.Text = oldValueSliderObj.TargetDeviceId.ToString();

            myThis.MinValueTextBox.Text = oldValueSliderObj.MinValue.ToString();
            myThis.MaxValueTextBox.Text = oldValueSliderObj.MaxValue.ToString();
            // Shown for reference only; it is never read back, and OK recomputes it.
            myThis.CurrentValueTextBox.Text = oldValueSliderObj.CurrentValue.ToString();                   // read-only box

            // Blocks until a handler sets DialogResult; closing the window any other way does not
            // yield true.
            bool? result = myThis.ShowDialog();
            if (result == true)
            {
                // Changes go onto the object returned by CopyOf, and that object is handed back
                // through _newObj.
                newValueSliderObj = (TValueSlider)(oldValueSliderObj.CopyOf());
                newValueSliderObj.TargetDeviceType = myThis.localTargetDeviceType;
                newValueSliderObj.TargetValueType = myThis.localTargetValueType;
                newValueSliderObj.TargetDeviceId = myThis.localTargetDeviceId;

                newValueSliderObj.MinValue = myThis.localMinValue;
                newValueSliderObj.MaxValue = myThis.localMaxValue;

                // This effectively recalculates the value-slider.
                newValueSliderObj.CalculateAndSetCurrentValue();
            }
            else
                newValueSliderObj = null;

            // Null tells the caller the dialog did not end with OK.
            _newObj = newValueSliderObj;
        }

        //*******************************************************************
        //  okButton_Click
        //*******************************************************************
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            bool result;

            // A valid index will be returned, since the Add() routines validates them.
            localTargetDeviceTypeAndValue = (TValueSlider.TTargetDeviceTypeAndValue)myThis.TargetTypeComboBox.SelectedIndex;
            // Splits the selected combined entry back into the device type and value type that the
            // slider stores.
            TValueSlider.Map(localTargetDeviceTypeAndValue, out localTargetDeviceType, out localTargetValueType);

            //*************************
            //  Target device id

            if (myThis.TargetDeviceIdTextBox.Text.Length <= 0)
                localTargetDeviceId = 0;
            else
            {
                // Only a non-empty box is checked; an empty one gives device id 0.
                result = Definitions.deviceIdControlInfo_0.ConvertAndValidateIntInRange(
                    ref localTargetDeviceId, myThis.TargetDeviceIdTextBox.Text, myThis);
                // Returning without setting DialogResult leaves the dialog open so the entry can
                // be corrected.
                if (false == result)
                    return;
            }


            // The out arguments are the localMinValue and localMaxValue fields themselves, so the
            // method writes its parsed values straight into them.
            result = validateDialogBoxValues(out localMinValue, out localMaxValue);
            if (false == result)
                return;

            // Equal limits pass; min 10 with max 5 is rejected and the dialog stays open.
            if (localMinValue > localMaxValue)
            {
                MessageBoxResult msgBox = System.Windows.MessageBox.Show(this, Resource.strw332, null,//"The value-slider's minvalue is greater than its maxvalue.",
                       MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // This makes ShowDialog return true in EditValueSliderDialog, which then applies the
            // fields.
            myThis.DialogResult = true;
            myThis.Close();
        }

        //*******************************************************************
        //  cancelButton_Click
        //*******************************************************************
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            myThis.DialogResult = false;
            myThis.Close();
        }

        //*******************************************************************
        //  helpButton_Click
        //*******************************************************************
        private void helpButton_Click(object sender, RoutedEventArgs e)
        {
            Help.ShowHelp(null, Definitions.defaultHelpFileName,
                                        HelpNavigator.KeywordIndex, Resource.strw365);//"ValueSlider Help"
        }

        //*******************************************************************
        //  Window_Loaded
        //*******************************************************************
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        //*******************************************************************
        //  Private Functions
        //*******************************************************************

        //*******************************************************************
        //  validateDialogBoxValues
        //
        //  Validate all the dialog boxes
        //
        //  _minval			out 		The validated min value
        //  _maxval			out 		The validated max value
        //
        //  _return         true  - The string is valid.
        //                  false - The string is invalid.
        //*******************************************************************
        private bool validateDialogBoxValues(out double _minval, out double _maxval)
        {
            // _minval and _maxval refer to the same storage as localMinValue and localMaxValue.
            // These zeros are overwritten by the ref writes below, so the parsed values end up in
            // both.
            _minval = 0;
            _maxval = 0;
            // Min is parsed first; if it fails, max is not read.
            bool result = minValueControl.ConvertAndValidateDoubleInRange(ref localMinValue, myThis.MinValueTextBox.Text, myThis);
            if (!result) return false;

            result = maxValueControl.ConvertAndValidateDoubleInRange(ref localMaxValue, myThis.MaxValueTextBox.Text, myThis);
            if (!result) return false;

            return true;
        }


    }
}
