/*
 * Edits a TAxisInfo in a modal dialog. UpdateAxisDialog builds the window, keeps it in the static
 * myWin, fills the controls from the old object and shows it. OK validates the limits and stores
 * them in the minimum and maximum fields; only then is a copy of the old object updated from the
 * controls and returned through _newObj. Cancel returns null, and the old object is not written
 * to.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Utilities {
    public partial class TAxisInfoDialog : Window {
        private static TAxisInfoDialog myWin;

        private readonly static TConvertDoubleControl axisMinimumConvert =
            new TConvertDoubleControl(0, 0, TConvertControlTest.CCTestNeither, TConvertControlScale.CCScaleDisabled, "TAxisInfo.maximum", null, null);
        private readonly static TConvertDoubleControl axisMaximumConvert =
            new TConvertDoubleControl(0, 0, TConvertControlTest.CCTestNeither, TConvertControlScale.CCScaleDisabled, "TAxisInfo.minimum", null, null);

        string helpFilename;
        bool autoScale;
        TAxisInfo.TAxisType axisType;
        double minimum;
        double maximum;

        public TAxisInfoDialog(string _helpFilename) {
            InitializeComponent();
            myWin = null;
            helpFilename = _helpFilename;
        }

        public static void UpdateAxisDialog(TAxisInfo _oldObj, ref TAxisInfo _newObj, string _helpFilename) {
            TAxisInfo dataObj = _oldObj;
            TAxisInfo newObj = null;
            myWin = new TAxisInfoDialog(_helpFilename);
            myWin.Owner = Application.Current.MainWindow;

            myWin.titleControl.Text = dataObj.title;
            myWin.autoScalingControl.IsChecked = dataObj.autoScale;
            myWin.axisMinimum.Text = dataObj.axisMinimum.ToString();
            myWin.axisMaximum.Text = dataObj.axisMaximum.ToString();
            WindowsSupport.SetupComboBox(myWin.axisTypeCombo, TAxisInfo.axisTypeStrForDialog, (int)dataObj.axisType);

            if (myWin.ShowDialog().Value) {
                newObj = dataObj.CopyOf();
                newObj.title = myWin.titleControl.Text;
                newObj.AutoScale = myWin.autoScalingControl.IsChecked ?? false;
                newObj.axisMinimum = myWin.minimum;
                newObj.axisMaximum = myWin.maximum;
                // The combo index is used directly as the enum value, so the item order set up
                // from axisTypeStrForDialog must follow the enum's numbers.
                newObj.AxisType = (TAxisInfo.TAxisType)myWin.axisTypeCombo.SelectedIndex;
            } else {
                newObj = null;
            }
            _newObj = newObj;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) {

        }
        private void okButton1_Click(object sender, RoutedEventArgs e) {
            string alertMsg = null;
            autoScale = autoScalingControl.IsChecked ?? false;
            axisType = (TAxisInfo.TAxisType)axisTypeCombo.SelectedIndex;

            bool success = axisMinimumConvert.ConvertAndValidateDoubleInRange(ref minimum, axisMinimum.Text, this);
            if (!success)
                return;  // bail out
            // Example: with autoscale off, a log axis and a minimum of 0, the warning shows and
            // the dialog stays open; with autoscale on, the values only need to parse.
            if (!autoScale && axisType == TAxisInfo.TAxisType.logarithmic && minimum <= 0.0) {
                alertMsg = " Min must be bigger than zero for log scale.";
            } else {
                success = axisMinimumConvert.ConvertAndValidateDoubleInRange(ref maximum, axisMaximum.Text, this);
                if (!success)
                    return;  // bail out
                // Max is parsed only after min passes its checks. Example: min 5 and max 5 with
                // autoscale off is rejected, because max must be strictly greater.
                if (!autoScale && maximum <= minimum) {
                    alertMsg = " Max must be great than Min.";
                } else {
                    this.DialogResult = true; /****** close the dialog *******/
                    this.Close();
                    return;
                }
            }
            // Reached only when a check failed, so the dialog stays open for correction.
            MessageBoxResult alert = MessageBox.Show(alertMsg, "Axis Parameters", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e) {
            // Acts on the static myWin, the instance that UpdateAxisDialog shows.
            myWin.DialogResult = false;
            myWin.Close();
        }
        private void helpButton_Click(object sender, RoutedEventArgs e) {
            // Opens the help file's index at the "Axis_setup_menu" entry.
            System.Windows.Forms.Help.ShowHelp(null,
                helpFilename,
                System.Windows.Forms.HelpNavigator.Index,
                "Axis_setup_menu");
        }
    }
}
