namespace DialogLib
{
    using System.Windows;
    using Utilities;
    using DrawToolsLib;
    using System.Windows.Forms;

    /// <summary>
    /// Interaction logic for DialogEditDigitalClock.xaml
    /// </summary>
    public partial class DialogEditDigitalClock : Window
    {
        private static DialogEditDigitalClock dlg;

        private static readonly TConvertDoubleControl frequencyConvert = new TConvertDoubleControl(0, 0,
            TConvertControlTest.CCTestGTLower, TConvertControlScale.CCScaleEnabled, "Clock frequency must be greater than 0.", null, "Edit Clock");

        private int deviceIdNow;
        private double frequencyNow;

        public DialogEditDigitalClock()
        {
            InitializeComponent();
        }

        /// <summary>
        /// _oldObj must be a clock (TDigitalSource); on OK a new clock is returned, on Cancel null.
        /// </summary>
        public static void EditDigitalClockDialog(TBasicObject _oldObj, ref TBasicObject _newObj)
        {
            TDigitalSource oldObj = (TDigitalSource)_oldObj;
            TDigitalSource newObj = null;

            dlg = new DialogEditDigitalClock();
            dlg.Owner = globals.mainWindow;

            dlg.DeviceIdTextBox.Text = oldObj.DeviceId.ToString();
            dlg.DeviceNameTextBox.Text = oldObj.DeviceName;
            dlg.FrequencyTextBox.Text = oldObj.ClockFrequency.ToString();
            dlg.SequenceTextBox.Text = oldObj.ClockDisplaySequence;

            if (dlg.ShowDialog() == true)
            {
                // Built new, as the clock tool builds one, so that the sequence is parsed; it keeps
                // the old object id, anchor, colours, scale, angle, font and adornments.
                newObj = new TDigitalSource(oldObj.ObjectId, oldObj.Anchor, oldObj.LineWidth,
                    oldObj.ForegroundColor, oldObj.BackgroundColor, oldObj.ActualScale, oldObj.RotationAngle,
                    oldObj.NormalizedOutlineInfo().outline, dlg.DeviceNameTextBox.Text, dlg.deviceIdNow,
                    oldObj.FontStoreRef, oldObj.SourceType, 0, dlg.SequenceTextBox.Text, dlg.frequencyNow, oldObj.Adornments);
                // The new nodes take the old ids, so wires stay connected.
                newObj.AlignNodeIdsToOldObj(oldObj);
                newObj.ResetBounds();
            }
            _newObj = newObj;    // null indicates a Cancel
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // A failed check shows its message and returns, which keeps the dialog open.
            // An empty id box means 0; an empty frequency or sequence fails its check.
            if (DeviceIdTextBox.Text.Length > 0)
            {
                if (!Definitions.deviceIdControlInfo_0.ConvertAndValidateIntInRange(ref deviceIdNow, DeviceIdTextBox.Text, this)) return;
            } else deviceIdNow = 0;
            if (!frequencyConvert.ConvertAndValidateDoubleInRange(ref frequencyNow, FrequencyTextBox.Text, this)) return;
            if (!TDigitalSource.IsValidSequence(SequenceTextBox.Text))
            {
                System.Windows.MessageBox.Show(this, "The sequence must be at least two binary digits, not all the same, "
                    + "or hexadecimal digits, not all 0 or all F, followed by the hexadecimal suffix.",
                    "Edit Clock", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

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
