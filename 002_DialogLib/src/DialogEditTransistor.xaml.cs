/*
 * Runs a modal dialog that edits a transistor's type, package outline, device id, part number,
 * name, circle flag and parameters, and returns a newly built transistor or null on cancel.
 * EditTransistorDialog fills the controls and calls DisplayTransistor, which checks the radio
 * button for the current outline and loads the four outline images for the type. Changing the type
 * combo reloads the images and moves the selection to that type's first outline. On acceptance,
 * the outline index is rebuilt as the type's first outline index plus the checked radio button.
 * The old extra rotation is carried onto the new outline's base rotation.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DrawToolsLib;
using Utilities;
using System.Windows.Forms;
using System.Windows.Media.Imaging;

namespace DialogLib
{
    public partial class DialogEditTransistor : Window
    {
        /// <summary>
        /// Static handle used by the helpers and handlers. The constructor clears it, so
        /// EditTransistorDialog assigns it after construction.
        /// </summary>
        private static DialogEditTransistor theDialog = null;
        private TBasicAnalogObject currentObject;

        /// <summary>
        /// Working parameters. The parameters sub-dialog can replace them, and they are passed to
        /// the new transistor on OK.
        /// </summary>
        private TTransistorParam currentTransistorParam;
        private int newDeviceId;

        // constructor
        public DialogEditTransistor()
        {
            InitializeComponent();
            theDialog = null;
        }

        /// <summary>
        /// The selected index is cast straight to the enum. The combo order must therefore match
        /// the enum's value order, and the setup call seeds the combo with the enum cast to int.
        /// </summary>
        private TTransistor.TTransistorType CurrentTransistorTypeSelection
        {
            get
            {
                int currentListIndex = theDialog.TransistorTypeComboBox.SelectedIndex;
                return (TTransistor.TTransistorType)currentListIndex;
            }
        }

        /// <summary>
        /// A type's outlines occupy consecutive slots starting at its first index. For example, a
        /// first index of 8 with the third button checked gives 10. If no button is checked, the
        /// offset stays 0.
        /// </summary>
        private int CurrentRadioButtonSelectionOutlineNumber(TTransistor.TTransistorType transistorType)
        {
            int radioButtonIndex = 0;
            int transistorTypeFirstOutlineIndex = TTransistorOutlineData.FirstOutlineIndexForType(transistorType);

            if (OutlineRadioButton1.IsChecked == true)
                radioButtonIndex = 0;
            else if (OutlineRadioButton2.IsChecked == true)
                radioButtonIndex = 1;
            else if (OutlineRadioButton3.IsChecked == true)
                radioButtonIndex = 2;
            else if (OutlineRadioButton4.IsChecked == true)
                radioButtonIndex = 3;

            return transistorTypeFirstOutlineIndex + radioButtonIndex;
        }

        private void DisplayTransistor(TTransistor.TTransistorType transistorType, int transistorOutlineIndex)
        {
            int firstTransistorIndex = TTransistorOutlineData.FirstOutlineIndexForType(transistorType);

            // The offset from the type's first outline picks the button. An offset outside 0 to 3
            // checks none of them.
            switch (transistorOutlineIndex - firstTransistorIndex)
            {
                case 0:
                    DialogEditTransistor.theDialog.OutlineRadioButton1.IsChecked = true;
                    break;
                case 1:
                    DialogEditTransistor.theDialog.OutlineRadioButton2.IsChecked = true;
                    break;
                case 2:
                    DialogEditTransistor.theDialog.OutlineRadioButton3.IsChecked = true;
                    break;
                case 3:
                    DialogEditTransistor.theDialog.OutlineRadioButton4.IsChecked = true;
                    break;
            }

            // Images come from resources packed into DialogLib. Four consecutive outline entries
            // from the type's first index are read, so every type needs at least four entries.
            string fileStart = "pack://application:,,,/DialogLib;component/Images/";
            Uri resourceLocater0 = new Uri(fileStart + TTransistorOutlineData.transistorOutlineData[firstTransistorIndex].imageStr);
            Uri resourceLocater1 = new Uri(fileStart + TTransistorOutlineData.transistorOutlineData[firstTransistorIndex + 1].imageStr);
            Uri resourceLocater2 = new Uri(fileStart + TTransistorOutlineData.transistorOutlineData[firstTransistorIndex + 2].imageStr);
            Uri resourceLocater3 = new Uri(fileStart + TTransistorOutlineData.transistorOutlineData[firstTransistorIndex + 3].imageStr);

            DialogEditTransistor.theDialog.OutlineImage1.Source = new BitmapImage(resourceLocater0);
            DialogEditTransistor.theDialog.OutlineImage2.Source = new BitmapImage(resourceLocater1);
            DialogEditTransistor.theDialog.OutlineImage3.Source = new BitmapImage(resourceLocater2);
            DialogEditTransistor.theDialog.OutlineImage4.Source = new BitmapImage(resourceLocater3);
        }

        // EditTransistorDialog
        //
        // static public function used to external code to excecute the dialog and retrieve the results
        //
        public static void EditTransistorDialog(TBasicObject _oldObj, ref TBasicObject _newObj)
        {
            TTransistor oldObj = (TTransistor)_oldObj;
            TTransistor retVal = null;

            theDialog = new DialogEditTransistor();
            theDialog.Owner = globals.mainWindow;
            theDialog.currentObject = oldObj;

            // ComboBox setup
            //           
            Utilities.WindowsSupport.SetupComboBox(DialogEditTransistor.theDialog.TransistorTypeComboBox, TTransistor.transistorTypeStr, (int)oldObj.TransistorType);

            theDialog.ObjectTypeLabel.Content = oldObj.ObjectTypeChar();
            theDialog.DeviceIdTextBox.Text = oldObj.DeviceId.ToString();
            theDialog.PartNumberTextBox.Text = oldObj.PartNum;
            theDialog.DeviceNameTextBox.Text = oldObj.DeviceName;
            theDialog.ShowCircleCheckBox.IsChecked = oldObj.ShowCircle;
            // A separate TTransistorParam is built from the old parameters to serve as the working
            // value edited by the parameters sub-dialog.
            theDialog.currentTransistorParam = new TTransistorParam(oldObj.Params);

            theDialog.DisplayTransistor(oldObj.TransistorType, oldObj.OutlineType);
            
            bool userResult = (bool)theDialog.ShowDialog();
            if (userResult)
            {
                TTransistor.TTransistorType newTransistorType = theDialog.CurrentTransistorTypeSelection;
                int newTransistorOutlineIndex = theDialog.CurrentRadioButtonSelectionOutlineNumber(newTransistorType);
                TDeviceOutline newOutline = OutlineStore.Transistor.staticOutlineInfo[newTransistorOutlineIndex].outline;

                double oldObjAngle = oldObj.RotationAngle;
                int oldTransistorOutlineIndex = oldObj.OutlineType;
                double oldTransistorOutlineRotation = TTransistorOutlineData.transistorOutlineData[oldTransistorOutlineIndex].rotation;
                // diff is the rotation beyond the old outline's own base. For example, an old
                // angle of 90 with an old base of 0 gives diff 90, and a new base of 180 then
                // yields 270.
                double diff = oldObjAngle - oldTransistorOutlineRotation;       // user changed rotation of outline through some means //
                double newTransistorOutlineRotation = TTransistorOutlineData.transistorOutlineData[newTransistorOutlineIndex].rotation;
                double newObjAngle = newTransistorOutlineRotation + diff;

                // A new transistor is constructed rather than copied, so the outline taken from
                // OutlineStore and the recomputed angle apply. Anchor, line width, colors, scale
                // and adornments are taken from the old object.
                retVal = new TTransistor(oldObj.ObjectId,
                    oldObj.Anchor,
                    oldObj.LineWidth,
                    oldObj.ForegroundColor,
                    oldObj.BackgroundColor,
                    oldObj.ActualScale,
                    newObjAngle,              //  catches whether rotation has been explicitly set through some means not available in dialog //
                    newOutline,
                    theDialog.DeviceNameTextBox.Text,
                    theDialog.newDeviceId,
                    theDialog.PartNumberTextBox.Text,
                    0.0,
                    oldObj.FontStoreRef,        // retain - its currently not being set in the edit dialog
                    newTransistorType,
                    newTransistorOutlineIndex,
                    theDialog.ShowCircleCheckBox.IsChecked == true && theDialog.ShowCircleCheckBox.IsChecked != null,
                    theDialog.currentTransistorParam,
                    oldObj.Adornments
                    );
                // Wires find their ends by node id: the new transistor keeps the old one's.
                retVal.AlignNodeIdsToOldObj(oldObj);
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
            // An empty device id is accepted as 0. Any other text must pass the shared device-id
            // check, and a failure keeps the dialog open.
            if (DeviceIdTextBox.Text.Length <= 0)
            {
                theDialog.newDeviceId = 0;
            }
            else
            {
                bool conversionResult = Definitions.deviceIdControlInfo_0.ConvertAndValidateIntInRange(ref theDialog.newDeviceId, DeviceIdTextBox.Text, theDialog);
                if (!conversionResult)
                return;
            }

            theDialog.DialogResult = true;
            theDialog.Close();
        }

        private void cancelButton_click(object sender, RoutedEventArgs e)
        {
            theDialog.DialogResult = false;
            theDialog.Close();
        }

        #endregion

        private void parametersButton_click(object sender, RoutedEventArgs e)
        {
            TTransistorParam newParam = null;

            // newParam stays null unless the sub-dialog returns a result, so a cancel leaves the
            // working parameters as they were.
            DialogEditTransistorParameters.EditTransistorParameters(currentTransistorParam, ref newParam);
            if (newParam != null)
                currentTransistorParam = newParam;

        }

        private void helpButton_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.Help.ShowHelp(null, Definitions.defaultHelpFileName, HelpNavigator.KeywordIndex, "Edit transistor Dialog");
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Switching type shows the new type's images and selects its first outline; the previously
        /// checked offset is not kept.
        /// </summary>
        private void cmbBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TTransistor.TTransistorType transistorType = CurrentTransistorTypeSelection;
            int outlineIndex = TTransistorOutlineData.FirstOutlineIndexForType(transistorType);
            DisplayTransistor(transistorType, outlineIndex);
        }
    }
}
