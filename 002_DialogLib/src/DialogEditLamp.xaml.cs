namespace DialogLib
{
    using System.Windows;
    using Utilities;
    using DrawToolsLib;
    using System.Windows.Forms;

    /// <summary>
    /// Interaction logic for DialogEditLamp.xaml
    /// </summary>
    public partial class DialogEditLamp : Window
    {
        /// <summary>
        /// Points at the dialog being shown; the button handlers close it through this field, so
        /// only one can be open at a time.
        /// </summary>
        private static DialogEditLamp dlg;

        /// <summary>
        /// Volts and watts must be greater than 0; the on-threshold lies between 0 and 100 percent inclusive.
        /// </summary>
        private static readonly TConvertDoubleControl ratedVoltageConvert = new TConvertDoubleControl(0, 0,
            TConvertControlTest.CCTestGTLower, TConvertControlScale.CCScaleEnabled, "Rated voltage must be greater than 0.", null, "Edit Lamp");
        private static readonly TConvertDoubleControl ratedWattsConvert = new TConvertDoubleControl(0, 0,
            TConvertControlTest.CCTestGTLower, TConvertControlScale.CCScaleEnabled, "Rated power must be greater than 0.", null, "Edit Lamp");
        /// <summary>
        /// CCTestBoth tests both bounds, 0 and 100.
        /// </summary>
        private static readonly TConvertIntControl onThresholdConvert = new TConvertIntControl(0, 100,
            TConvertControlTest.CCTestBoth, "The on-threshold must be a whole percent from 0 to 100.", null, "Edit Lamp");

        private int deviceIdNow;
        private double ratedVoltageNow;
        private double ratedWattsNow;
        private int onThresholdNow;

        public DialogEditLamp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// _oldObj must be a lamp (TMiscellaneous); on OK a modified copy is returned, on Cancel null.
        /// </summary>
        public static void EditLampDialog(TBasicObject _oldObj, ref TBasicObject _newObj)
        {
            // The cast throws InvalidCastException for any object that is not a TMiscellaneous.
            TMiscellaneous oldObj = (TMiscellaneous)_oldObj;
            TMiscellaneous newObj = null;

            dlg = new DialogEditLamp();
            dlg.Owner = globals.mainWindow;

            // The boxes start with the lamp's current values, so an OK without edits yields the
            // same settings.
            dlg.DeviceIdTextBox.Text = oldObj.DeviceId.ToString();
            dlg.DeviceNameTextBox.Text = oldObj.DeviceName;
            dlg.RatedVoltageTextBox.Text = oldObj.LampRatedVoltage.ToString();
            dlg.RatedWattsTextBox.Text = oldObj.LampRatedWatts.ToString();
            dlg.OnThresholdTextBox.Text = oldObj.LampOnThresholdPercent.ToString();

            if (dlg.ShowDialog() == true)
            {
                // The lamp is copied and then edited in place; only the five fields below are set,
                // everything else comes from CopyOf.
                newObj = (TMiscellaneous)oldObj.CopyOf();
                newObj.DeviceId = dlg.deviceIdNow;
                newObj.DeviceName = dlg.DeviceNameTextBox.Text;
                newObj.LampRatedVoltage = dlg.ratedVoltageNow;
                newObj.LampRatedWatts = dlg.ratedWattsNow;
                newObj.LampOnThresholdPercent = dlg.onThresholdNow;
            }
            _newObj = newObj;    // null indicates a Cancel
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // A failed check shows its message and returns, which keeps the dialog open.
            // An empty id box means 0; an empty value box fails its check.
            if (DeviceIdTextBox.Text.Length > 0)
            {
                // Checks run in field order and stop at the first failure, so later fields are not
                // read.
                if (!Definitions.deviceIdControlInfo_0.ConvertAndValidateIntInRange(ref deviceIdNow, DeviceIdTextBox.Text, this)) return;
            } else deviceIdNow = 0;
            if (!ratedVoltageConvert.ConvertAndValidateDoubleInRange(ref ratedVoltageNow, RatedVoltageTextBox.Text, this)) return;
            if (!ratedWattsConvert.ConvertAndValidateDoubleInRange(ref ratedWattsNow, RatedWattsTextBox.Text, this)) return;
            // Checked last, so its message only appears once the voltage and power have passed.
            if (!onThresholdConvert.ConvertAndValidateIntInRange(ref onThresholdNow, OnThresholdTextBox.Text, this)) return;

            // Setting DialogResult ends ShowDialog, which then returns true to EditLampDialog.
            dlg.DialogResult = true;
            dlg.Close();
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            dlg.DialogResult = false;
            dlg.Close();
        }

        private void helpButton_Click(object sender, RoutedEventArgs e)
        {
            Help.ShowHelp(null, Definitions.defaultHelpFileName, HelpNavigator.TableOfContents);
        }
    }
}
