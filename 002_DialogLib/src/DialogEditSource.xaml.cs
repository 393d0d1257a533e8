namespace DialogLib 
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using Utilities;
    using DrawToolsLib;
    using System.Windows.Forms;

    /// <summary>
    /// Interaction logic for DialogEditSource.xaml
    /// </summary>

    public partial class DialogEditSource : Window {
        private static DialogEditSource dlg;

        /// <summary>
        /// Magnitude and frequency must be at least 0 with no upper limit; phase must lie between 0
        /// and 360 inclusive.
        /// </summary>
        private static readonly TConvertDoubleControl magnitudeConvert = 
            new TConvertDoubleControl(0, -1,TConvertControlTest.CCTestGELower, 
                TConvertControlScale.CCScaleDisabled, "Source object Magnitude field", null, null);
        private static readonly TConvertDoubleControl phaseConvert =
            new TConvertDoubleControl(0, 360, TConvertControlTest.CCTestBoth,
                TConvertControlScale.CCScaleEnabled, "Source object Phase field", null, null);
        private static readonly TConvertDoubleControl frequencyConvert =
            new TConvertDoubleControl(0, -1, TConvertControlTest.CCTestGELower, 
                TConvertControlScale.CCScaleDisabled, "Source object Frequency field", null, null);

        private TBasicAnalogObject obj;
        private int deviceIdNow;
        private double magnitudeNow;
        private double phaseNow;
        private double frequencyNow;

        public DialogEditSource()
        {
            InitializeComponent();

            dlg = null;
        }

        /// <summary>
        /// _oldObj must be a TSource; on OK a modified copy is returned, on Cancel null.
        /// </summary>
        public static void EditSourceDialog(TBasicObject _oldObj, ref TBasicObject _newObj) {
            TSource oldObj = (TSource)_oldObj;
            TSource newObj = null;

            dlg = new DialogEditSource();
            dlg.Owner = globals.mainWindow;

            dlg.obj = oldObj;

            dlg.ObjectTypeLabel.Content = oldObj.ObjectTypeStr();
            dlg.ObjectTypeCharLabel.Content = oldObj.ObjectTypeChar();
            dlg.DeviceIdTextBox.Text = oldObj.DeviceId.ToString();
            dlg.DeviceNameTextBox.Text = oldObj.DeviceName;
            dlg.MagnitudeTextBox.Text = oldObj.Magnitude.ToString();
            dlg.PhaseTextBox.Text = oldObj.Phase.ToString();
            dlg.FrequencyTextBox.Text = oldObj.Frequency.ToString();

            bool done = dlg.ShowDialog().Value;
            if (done) {
                // The user selected the OK button.  Pass the contents of
                //  the text box to the calling application
                newObj = (TSource)oldObj.CopyOf();
                newObj.DeviceId = dlg.deviceIdNow;
                newObj.DeviceName = string.Copy(dlg.DeviceNameTextBox.Text);
                newObj.Magnitude = dlg.magnitudeNow;
                newObj.Phase = dlg.phaseNow;
                newObj.Frequency = dlg.frequencyNow;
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
            /// returning values, test each of these four entries and refuse to close if any of 
            /// tests do not pass.

            if (dlg.DeviceIdTextBox.Text.Length > 0) {
                test = Definitions.deviceIdControlInfo_0.ConvertAndValidateIntInRange(
                                                        ref dlg.deviceIdNow, dlg.DeviceIdTextBox.Text, dlg);
                // Returning without setting DialogResult keeps the dialog open so the user can
                // correct the entry.
                if (!test) return;
            } else dlg.deviceIdNow = 0;

            if (dlg.MagnitudeTextBox.Text.Length > 0) {
                test = magnitudeConvert.ConvertAndValidateDoubleInRange(
                                                                ref dlg.magnitudeNow, dlg.MagnitudeTextBox.Text, dlg);
                if (!test) return;
            } else dlg.magnitudeNow = 0.0;
            
            if (dlg.PhaseTextBox.Text.Length > 0) {
                test = phaseConvert.ConvertAndValidateDoubleInRange(
                                                                    ref dlg.phaseNow, dlg.PhaseTextBox.Text, dlg);
                if (!test) return;
            } else dlg.phaseNow = 0.0;

            if (dlg.FrequencyTextBox.Text.Length > 0) {
                test = frequencyConvert.ConvertAndValidateDoubleInRange(
                                                                            ref dlg.frequencyNow, dlg.FrequencyTextBox.Text, dlg);
                if (!test) return;
            } else dlg.frequencyNow = 0.0;

            // The user pressed 'OK'.  Record the new values and close the dialog.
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
            Help.ShowHelp(null, Definitions.defaultHelpFileName, HelpNavigator.KeywordIndex, global::Resources.StringDecoder.DecodeString(4028));
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
