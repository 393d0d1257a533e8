using System.Windows;
using System.Windows.Controls;
using Utilities;
using DrawToolsLib;
using System.Diagnostics;

namespace DialogLib
{
    public partial class DialogEditGoalSeeker : Window
    {
        /// <summary>
        /// Handlers reach the dialog's fields through this. The constructor clears it, and
        /// EditGoalSeekerDialog assigns it right after construction.
        /// </summary>
        private static DialogEditGoalSeeker single = null;

        // dialog editor result outputs.
        TObjectTypeEnum yObjectType;
        /// <summary>
        /// yDeviceId2 is set only when the Y object takes an id pair. Otherwise it keeps its
        /// default of 0, because each edit uses a new dialog, and that 0 is copied to the new
        /// object.
        /// </summary>
        int yDeviceId1, yDeviceId2;
        TGoalSeeker.TGoalSeekerValueType yGoalSeekerValueType;
        double yGoalValue;
        /// <summary>
        /// Filled only by the OK handler; the loader uses a local of the same name.
        /// </summary>
        TValueSlider.TTargetDeviceTypeAndValue targetType;
        TObjectValueType xObjectValueType;
        TObjectTypeEnum xObjectType;
        int xDeviceId;
        double xValue;
        int maxIterations;
        double yAccuracy;

        public DialogEditGoalSeeker()
        {
            InitializeComponent();

            single = null;
        }

        /// <summary>
        /// Validates the Y device id, or id pair, with a minimum of 1.
        /// </summary>
        static TConvertIntControl yDeviceIdControlInfo = new TConvertIntControl(1, 0, TConvertControlTest.CCTestGELower,
             "1st element in range is not valid.", null, "2nd element in range is not valid.");
        /// <summary>
        /// Parses the goal value; unlike the other controls, its test mode is noTest.
        /// </summary>
        static TConvertDoubleControl valueControlInfo = new TConvertDoubleControl(0d, 0d, TConvertControlTest.CCTestNeither, TConvertControlScale.CCScaleEnabled,
            "Lower limit for accurcay is not valid.", null, "Upper limit for accuracy is not valid.");
        /// <summary>
        /// Validates the X target device id, with a minimum of 1.
        /// </summary>
        static TConvertIntControl deviceNumberControlInfo = new TConvertIntControl(1, 0, TConvertControlTest.CCTestGELower,
            "1st element in range is not valid.", null, "2nd element in range is not valid");
        /// <summary>
        /// Max iterations must lie in 1 to 1000000.
        /// </summary>
        static TConvertIntControl maxIterationsControlInfo = new TConvertIntControl(1, 1000000, TConvertControlTest.CCTestBoth,
            "Minimum iterations:", null, "Maximum iterations:");
        /// <summary>
        /// Accuracy must lie in 0 to 1.
        /// </summary>
        static TConvertDoubleControl yAccuracyControlInfo = new TConvertDoubleControl(
            0d, 1d, TConvertControlTest.CCTestBoth, TConvertControlScale.CCScaleEnabled,
            "Low accuracy is not valid. (0.0 - 1.0)", null, "High accuracy is not valid. (0.0 - 1.0)");

        /// <summary>
        /// Loads the old goal seeker into a new modal dialog. On OK, _newObj becomes an edited
        /// copy; on cancel it becomes null. _oldObj must be a TGoalSeeker or the cast throws.
        /// </summary>
        public static void EditGoalSeekerDialog(TBasicObject _oldObj, ref TBasicObject _newObj)
        {
            // old (passed) object.
            TGoalSeeker oldGoalSeeker = (TGoalSeeker)_oldObj;
            TGoalSeeker newGoalSeeker = null;

            single = new DialogEditGoalSeeker();
            // With CenterOwner in the window markup, this centres the dialog over the main window.
            single.Owner = globals.mainWindow;

            // YObjectType
            ComboBox cb = single.yObjectTypeCombo;
            // Walks every object type and lists only meterable types. Items carry the enum value as
            // their tag, so list positions do not match enum values.
            for (TObjectTypeEnum i = TObjectTypeEnum.firstObject; i <= TObjectTypeEnum.lastObject; i++ )
            {
                if (!GlobalObjectInfo.CanBeMetered(i))
                    continue;

                // The tag is the enum value; the item matching the current type is preselected.
                WindowsSupport.AddComboItem(cb, GlobalObjectInfo.ObjectString(i),
                                (int)i, (i == oldGoalSeeker.YObjectType));
            }

            // YObject device ID
            string shownIds = oldGoalSeeker.YDeviceId1.ToString();
            // Pairs are shown as two ids joined by "-", e.g. "3-7", the same form the OK handler
            // parses.
            if (oldGoalSeeker.IsTerminalToTerminalYObject)
                shownIds += "-" + oldGoalSeeker.YDeviceId2.ToString();
            single.yDeviceIdText.Text = shownIds;

            // goal seeker type and value
            WindowsSupport.SetupComboBox(single.goalSeekerTypeCombo,
                TGoalSeeker.goalSeekerValueTypeStr, (int)oldGoalSeeker.YGoalSeekerValueType);

            // goal seeker target value
            single.goalValueText.Text = oldGoalSeeker.YGoalValue.ToString();

            // X target type
            TValueSlider.TTargetDeviceTypeAndValue targetType = TValueSlider.Map(oldGoalSeeker.XObjectType, oldGoalSeeker.XObjectValueType);
            // The combo index is the enum value, so the OK handler casts SelectedIndex straight
            // back. The string table order must match the enum.
            WindowsSupport.SetupComboBox(single.xTargetCombo, TValueSlider.targetDeviceTypeAndValueStr, 
                (int)targetType);

            // target device id
            single.xDeviceIdText.Text = oldGoalSeeker.XDeviceId.ToString();

            // target output value
            single.xValueText.Text = oldGoalSeeker.XValue.ToString();

            // max iterations.
            single.maxIterationsText.Text = oldGoalSeeker.MaxIterations.ToString();

            // accuracy
            single.yAccuracyText.Text = oldGoalSeeker.YAccuracy.ToString();

            // actual iterations.
            single.actualIterationsText.Text = oldGoalSeeker.ActualIterations.ToString();

            // Blocks until the window closes; only the OK handler sets DialogResult true.
            bool resp = (bool)(single.ShowDialog());
            if (resp == true)
            {
                // create new goal seeker in exact same position but with user's modified properties.
                newGoalSeeker = (TGoalSeeker)oldGoalSeeker.CopyOf();

                // The copy keeps position and every other property; only these fields take the
                // user's values.
                newGoalSeeker.YObjectType = single.yObjectType;
                newGoalSeeker.YDeviceId1 = single.yDeviceId1;
                newGoalSeeker.YDeviceId2 = single.yDeviceId2;
                newGoalSeeker.YGoalSeekerValueType = single.yGoalSeekerValueType;
                newGoalSeeker.YGoalValue = single.yGoalValue;
                newGoalSeeker.XObjectType = single.xObjectType;
                newGoalSeeker.XObjectValueType = single.xObjectValueType;
                newGoalSeeker.XDeviceId = single.xDeviceId;
                newGoalSeeker.XValue = single.xValue;
                newGoalSeeker.MaxIterations = single.maxIterations;
                newGoalSeeker.YAccuracy = single.yAccuracy;
            }
            else
                newGoalSeeker = null;

            // Null tells the caller the edit was cancelled.
            _newObj = newGoalSeeker;
        }

        // OK button pressed.
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            bool resp;
            string warning = "";

            // Read by tag, not index, because the list skips non-meterable types.
            yObjectType = (TObjectTypeEnum)(WindowsSupport.SelectedComboBoxItemTag(single.yObjectTypeCombo));

            // device ids of goal seeker's y element.
            if (yObjectType == TObjectTypeEnum.terminalToTerminalObject)
            {
                // two integer device id numbers separated by delimiter ("-")
                int pairResult = yDeviceIdControlInfo.ConvertAndValidateIntPairInRange(ref single.yDeviceId1, 
                    ref single.yDeviceId2, single.yDeviceIdText.Text, this);
                // Only a result of 1 counts as success; any other value leaves the dialog open.
                if (pairResult != 1) return;
            }
            else
            {
                // single device id number. All others.
                resp = yDeviceIdControlInfo.ConvertAndValidateIntInRange(ref yDeviceId1, 
                                single.yDeviceIdText.Text, this);
                // A failed conversion leaves the dialog open for correction.
                if (!resp)
                    return;
            }

            // goal seeker type (and so implied goal seeker's y value type.)
            yGoalSeekerValueType = (TGoalSeeker.TGoalSeekerValueType)(single.goalSeekerTypeCombo.SelectedIndex);

            // validity check goal seeker type versus goal seek elements's y object type.
            bool okCombination = TGoalSeeker.IsValidForObjectType(yGoalSeekerValueType, yObjectType);
            // A mismatched type skips every later check and only shows the warning below.
            if (!okCombination)
            {
                warning = "You cannot use goal seeker type \"" + TGoalSeeker.goalSeekerValueTypeStr[(int)yGoalSeekerValueType] +
                    "\" with some of the choice of goal seekable object. E.g. \"Switch\" goal seeker " + 
                    "type won't work with voltmeter type objects.";
            }
            else
            {
                // goal value.
                resp = valueControlInfo.ConvertAndValidateDoubleInRange(ref yGoalValue, 
                                single.goalValueText.Text, this);
                if (!resp)
                    return;

                // target type and value.
                targetType = (TValueSlider.TTargetDeviceTypeAndValue)(single.xTargetCombo.SelectedIndex);
                // Splits the combined choice into object type and value type, reversing the Map
                // used when loading.
                TValueSlider.Map(targetType, out xObjectType, out xObjectValueType);

                // device id of target element (to output final value to).
                resp = deviceNumberControlInfo.ConvertAndValidateIntInRange(ref xDeviceId, 
                                single.xDeviceIdText.Text, this);
                if (!resp)
                    return;

                // target output value.
                resp = valueControlInfo.ConvertAndValidateDoubleInRange(ref xValue, single.xValueText.Text, this);
                if (!resp)
                    return;

                // max iterations
                resp = maxIterationsControlInfo.ConvertAndValidateIntInRange(ref maxIterations, 
                                single.maxIterationsText.Text, this);
                if (!resp)
                    return;

                // accuracy limits (0-1 range)
                resp = yAccuracyControlInfo.ConvertAndValidateDoubleInRange(ref yAccuracy, 
                                single.yAccuracyText.Text, this);
                if (!resp)
                    return;

                // Reached only when every field has converted; ShowDialog then returns true.
                single.DialogResult = true;
                single.Close();

                // Returns so the warning below appears only for the type mismatch.
                return;
            }

            // warning is set only in the mismatch branch; every other failure has already returned.
            MessageBoxResult rs = MessageBox.Show(warning, "Information", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        // cancel button pressed.
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            single.DialogResult = false;
            single.Close();
        }

        // Help button pressed.
        private void helpButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the help file at the "Goal seeker" keyword index entry.
            System.Windows.Forms.Help.ShowHelp(null, Definitions.defaultHelpFileName, System.Windows.Forms.HelpNavigator.KeywordIndex, "Goal seeker");
        }

        // window loaded.
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

    }
}
