namespace DialogLib 
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using Utilities;
    using DrawToolsLib;
    using System.Windows.Forms;

    /// <summary>
    /// Interaction logic for DialogEditLogicGate.xaml
    /// </summary>

    public partial class DialogEditLogicGate : Window
    {
        private static DialogEditLogicGate dlg;

        private TDigitalGate oldGate;
        private int deviceIdNow;
        private string deviceNameNow;
        private int numberOfInputsNow;

        public DialogEditLogicGate()
        {
            InitializeComponent();

            dlg = null;
        }

        /// <summary>
        /// _oldObj must be a TDigitalGate; on OK a modified copy is returned, on Cancel null.
        /// </summary>
        public static void EditLogicGateDialog(TBasicObject _oldObj, ref TBasicObject _newObj)
        {
            TDigitalGate oldObj = (TDigitalGate)_oldObj;
            TDigitalGate newObj = null;

            dlg = new DialogEditLogicGate();
            dlg.Owner = globals.mainWindow;

            dlg.oldGate = oldObj;

            dlg.GateTypeLabel.Content = TDigitalGate.digitalGateTypeStr[(int)oldObj.GateType];
            dlg.DeviceIdTextBox.Text = oldObj.DeviceId.ToString();
            dlg.DeviceNameTextBox.Text = oldObj.DeviceName;
            dlg.NumberOfInputsTextBox.Text = oldObj.NumberOfInputs.ToString();

            bool done = dlg.ShowDialog().Value;
            if (done) {
                // The user selected the OK button.  Pass the contents of
                //  the text box to the calling application
                newObj = (TDigitalGate)oldObj.CopyOf();
                newObj.DeviceId = dlg.deviceIdNow;
                newObj.DeviceName = dlg.deviceNameNow;
                // Changing the input count changes the gate's nodes, so node ids are matched to
                // the old gate and the bounds recomputed after it.
                newObj.SetNumberOfInputs(dlg.numberOfInputsNow);
                newObj.AlignNodeIdsToOldObj(oldObj);                
                newObj.ResetBounds();
            } else {
                // The user selected the CANCEL button
                newObj = null;    // NULL indicates a CANCEL
            }
            _newObj = newObj;
        }
        
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            bool test;

            /// "Registering" a text change does not guarantee valid input. So, before closing and 
            /// returning values, test these entries and refuse to close if any of 
            /// tests do not pass.

            if (dlg.DeviceIdTextBox.Text.Length > 0)
            {
                test = Definitions.deviceIdControlInfo_0.ConvertAndValidateIntInRange
                                        (ref dlg.deviceIdNow, dlg.DeviceIdTextBox.Text, dlg);
                if (!test) return;
            } else dlg.deviceIdNow = 0;

            // The name is taken as typed, including empty, with no check.
            dlg.deviceNameNow = dlg.DeviceNameTextBox.Text;

            // Most gates allow 2 to 25 inputs; an inverter is fixed at exactly 1.
            int gateTypeMinNumberOfInputs = 2;
            int gateTypeMaxNumberOfInputs = TDigitalGate.maxInputs;
            if (dlg.oldGate.GateType == TDigitalGate.TDigitalGateType.not)
            {
                gateTypeMinNumberOfInputs = 1;
                gateTypeMaxNumberOfInputs = 1;
            }

            // The range depends on the gate type, so this converter is built per click rather than
            // held as a static like the device id converter.
            TConvertIntControl numberOfInputsConvert = 
                                    new TConvertIntControl(gateTypeMinNumberOfInputs,
                                                                gateTypeMaxNumberOfInputs,
                                                            TConvertControlTest.CCTestBoth,
                                                                global::Resources.StringDecoder.DecodeString(4510),
                                                                null, null);
            test = numberOfInputsConvert.ConvertAndValidateIntInRange
                                    (ref dlg.numberOfInputsNow, NumberOfInputsTextBox.Text, this);
            if (!test) return;

            // The user pressed 'OK'.  Record the new values and close the dialog.
            // NOTE: Returned boolean should true if user pressed 'OK', but is
            // otherwise irrelevant.
            dlg.DialogResult = true;
            dlg.Close();
        }
              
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
            Help.ShowHelp(null, Definitions.defaultHelpFileName, HelpNavigator.KeywordIndex, global::Resources.StringDecoder.DecodeString(4561));
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
