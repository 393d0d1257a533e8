using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

using Utilities;
using DrawToolsLib;

namespace DialogLib
{
    /// <summary>
    /// Interaction logic for DialogEditMeter.xaml
    /// </summary>
    public partial class DialogEditMeter : Window
    {
        /// <summary>
        /// The dialog instance currently shown; the static editing entry point creates it and the
        /// event handlers read and write its fields through it.
        /// </summary>
        static DialogEditMeter myThis = null;

        private TMeter.TMeterType localMeterType;
        private TObjectTypeEnum localMeteredDeviceType;
        private int localMeteredDeviceId_1;
        private int localMeteredDeviceId_2;

        //************************************************************************************
        public DialogEditMeter()
        {
            InitializeComponent();
            myThis = null;
        }

        //************************************************************************************
        //  Function: EditMeterDialog
        //
        //************************************************************************************
        public static void EditMeterDialog(TBasicObject _oldObj, ref TBasicObject _newObj)
        {
            TMeter oldMeterObj = (TMeter)_oldObj;
            TMeter newMeterObj = null;

            // One dialog per call; the constructor clears myThis, so it must be assigned after
            // construction, not before.
            myThis = new DialogEditMeter();
            myThis.Owner = globals.mainWindow;

            WindowsSupport.SetupComboBox(myThis.MeterTypeComboBox, TMeter.meterTypeStr, (int)oldMeterObj.MeterType);

            // Setup the Metered Device combo box.
            TObjectTypeEnum objectType;
            // Walks every object type and adds only those that can be metered.
            for (objectType = TObjectTypeEnum.firstObject; objectType <= TObjectTypeEnum.lastObject; objectType++)
                if (GlobalObjectInfo.CanBeMetered(objectType))
                {
                    WindowsSupport.AddComboItem(myThis.DeviceTypeComboBox, GlobalObjectInfo.ObjectString(objectType),
                        (int)objectType, objectType == oldMeterObj.MeteredDeviceType);
                }
            // A meter not yet attached to a meterable type starts on the first listed type.
            if (myThis.DeviceTypeComboBox.SelectedIndex < 0) myThis.DeviceTypeComboBox.SelectedIndex = 0;

            // A terminal-to-terminal id is shown as a pair, and is parsed back as a pair on OK.
            myThis.DeviceIdTextBox.Text = oldMeterObj.MakeMeteredDeviceIdString(false);
            bool? result = myThis.ShowDialog();
            if (result == true)
            {
                // The edited values go onto a copy; the old object is left untouched so the caller
                // can compare or undo.
                newMeterObj = (TMeter)(oldMeterObj.CopyOf());

                newMeterObj.MeterType = myThis.localMeterType;
                newMeterObj.MeteredDeviceType = myThis.localMeteredDeviceType;

                newMeterObj.MeteredDeviceId_1 = myThis.localMeteredDeviceId_1;
                newMeterObj.MeteredDeviceId_2 = myThis.localMeteredDeviceId_2;
            }
            else
                newMeterObj = null;

            // Null here means the user cancelled, and the caller must keep the old object.
            _newObj = newMeterObj;
        }

        //************************************************************************************
        //  Function: checkMeterTypeAgainstDeviceType
        //
        //  Purpose:  Performs data integrity check on a combo box cross product, which
        //            is the "enabled device type" combo box.
        //
        //	Parameters:
        //		_MeterType          in          The index in the first combo box
        //		_MeteredDeviceType  in          The item index in the second combo box	
        //			
        //  Returns:  A string containing the error message if there is an error.
        //            Otherwise it returns null.
        //
        //************************************************************************************

        private string checkMeterTypeAgainstDeviceType(TMeter.TMeterType _MeterType, TObjectTypeEnum _MeteredDeviceType)
        {

            string errorStr = null;

            // Every meter type needs a device type that can be metered; any other meter type is
            // rejected.
            switch (_MeterType)
            {
                case TMeter.TMeterType.voltageAndCurrentMagnitudes:
                case TMeter.TMeterType.voltageAndCurrentRMS:
                case TMeter.TMeterType.voltageMagnitudeAndPhaseInDegrees:
                case TMeter.TMeterType.voltageMagnitudeAndPhaseInRadians:
                case TMeter.TMeterType.voltageRealAndImaginaryPhasor:
                case TMeter.TMeterType.currentMagnitudeAndPhaseInDegrees:
                case TMeter.TMeterType.currentMagnitudeAndPhaseInRadians:
                case TMeter.TMeterType.currentRealAndImaginaryPhasor:
                case TMeter.TMeterType.impedanceMagnitudeAndPhaseInDegrees:
                case TMeter.TMeterType.impedanceMagnitudeAndPhaseInRadians:
                case TMeter.TMeterType.impedanceRealAndImaginaryPhasor:
                case TMeter.TMeterType.powerMagnitudeAndPhaseInDegrees:
                case TMeter.TMeterType.powerMagnitudeAndPhaseInRadians:
                case TMeter.TMeterType.powerRealAndImaginaryPhasor:
                    if (!GlobalObjectInfo.CanBeMetered(_MeteredDeviceType))
                        errorStr = Resource.strw358;// "This meter type can only be attached to a circuit element with 1 or 2 terminals";
                    break;

                default:
                    errorStr = Resource.strw432;
                    break;
            }

            return errorStr;
        }

        //************************************************************************************
        //     EVENTS
        //************************************************************************************

        //*******************************************************************
        //  okButton_Click
        //*******************************************************************
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            String errorStr = null;

            // The cast assumes the meter type combo items are in the same order as the TMeterType
            // enumeration.
            myThis.localMeterType = (TMeter.TMeterType)myThis.MeterTypeComboBox.SelectedIndex;
            ComboBoxItem item = (ComboBoxItem)(myThis.DeviceTypeComboBox.SelectedItem);
            // The device type comes from the item's Tag, not its index, because only meterable
            // types were added to this combo.
            myThis.localMeteredDeviceType = (TObjectTypeEnum)item.Tag;

            // A valid index will be returned, since the Add() routines validates them.
            myThis.localMeteredDeviceId_1 = 0;
            // Both ids are reset so a single-id device leaves the second id at 0.
            myThis.localMeteredDeviceId_2 = 0;

            errorStr = checkMeterTypeAgainstDeviceType(myThis.localMeterType, myThis.localMeteredDeviceType);

            if (errorStr != null)
                ConvertControl.DisplayConvertError(errorStr, Resource.strw401, null, this);//"Input error",
            else
            {
                bool result;

                // A terminal-to-terminal meter is addressed by two ids; every other device by one.
                if (myThis.localMeteredDeviceType == TObjectTypeEnum.terminalToTerminalObject)
                {
                    result = Definitions.deviceIdControlInfo_1.ConvertAndValidateIntPairInRange(
                                        ref myThis.localMeteredDeviceId_1, ref myThis.localMeteredDeviceId_2, myThis.DeviceIdTextBox.Text,
                                         this) == 1;
                    if (!result)
                        return;
                }
                else
                {
                    result = Definitions.deviceIdControlInfo_1.ConvertAndValidateIntInRange(ref myThis.localMeteredDeviceId_1,
                        myThis.DeviceIdTextBox.Text, this);
                    if (!result)
                        return;
                }

                // DialogResult is set only after every check passes, so ShowDialog returns true
                // only with validated fields.
                myThis.DialogResult = true;
                myThis.Close();
            }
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
                                        HelpNavigator.KeywordIndex, Resource.strw423);//"Meter Help"
        }

        //*******************************************************************
        //  Window_Loaded
        //*******************************************************************
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

    }
}
