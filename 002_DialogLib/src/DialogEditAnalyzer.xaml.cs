using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

using Utilities;
using DrawToolsLib;

namespace DialogLib
{
	/// <summary>
	/// Interaction logic for DialogEditAnalyzer.xaml
	/// </summary>
	public partial class DialogEditAnalyzer : Window
	{
        /// <summary>
        /// The dialog instance currently shown; static entry point and event handlers share it.
        /// </summary>
        static DialogEditAnalyzer myThis = null;

        string localAnalyzerName;
        TAnalyzer.TAnalyzerType localAnalyzerType;
        TSimpleArray<int> localTerminalIds;

        double localFreqMin;
        double localFreqMax;
        int localFreqPointsPerDecade;
        TAnalyzer.TFreqPlotType localFreqPlotType;
        double localFreqZeroDbRef;


        /// <summary>
        /// These controls are built once and shared by every open of the dialog; the max-period
        /// control cannot be one of them because its lower bound depends on the min period just
        /// entered.
        /// </summary>
        private static readonly string noLimitString = Resource.strw843;//"no limit";
        private static readonly string badMinDoubleString = Resource.strw777;//"must be less than or equal to";
        private static readonly TConvertIntControl localTerminalIdsControl =
            new TConvertIntControl(1, 0, TConvertControlTest.CCTestGELower, Resource.strw893/*"bad target terminal(s)"*/, null, null);
        private static readonly TConvertDoubleControl localFreqMinControl =
            new TConvertDoubleControl(1.0e-8, 0, TConvertControlTest.CCTestGELower, TConvertControlScale.CCScaleEnabled, noLimitString, null, noLimitString);
        private static readonly TConvertIntControl localFreqPointsPerDecadeControl =
            new TConvertIntControl(1, 100, TConvertControlTest.CCTestBoth, noLimitString, null, Resource.strw591/*"bad number-of-freq-points"*/);
        private static readonly TConvertDoubleControl localFreqZeroDbRefControl =
            new TConvertDoubleControl(0.0, 0, TConvertControlTest.CCTestGELower, TConvertControlScale.CCScaleEnabled, noLimitString, null, Resource.strw592/*"bad plot magnitude ref"*/);
        private static readonly TConvertDoubleControl digiScopeMinPeriodControl =
            new TConvertDoubleControl(0.0, 0, TConvertControlTest.CCTestGELower, TConvertControlScale.CCScaleEnabled, badMinDoubleString, null, Resource.strw593/*"bad trace min period"*/);

        double localDigiScopeMinPeriod;
        double localDigiScopeMaxPeriod;

        TAxisInfo localAxisInfoX;
        TAxisInfo localAxisInfoY;

        //************************************************************************************
        public DialogEditAnalyzer()
        {
            InitializeComponent();
            myThis = null;
        }

        //************************************************************************************
        //  Function: EditAnalyzerDialog
        //
        //************************************************************************************
        public static void EditAnalyzerDialog(TBasicObject _oldObj, ref TBasicObject _newObj)
        {
            TAnalyzer oldAnalyzerObj = (TAnalyzer)_oldObj;
            TAnalyzer newAnalyzerObj = null;

            myThis = new DialogEditAnalyzer();
            myThis.Owner = globals.mainWindow;

            // Terminal ids and axis info are copied so that validation and the axis dialogs can
            // change them without touching the old object before OK.
            myThis.localTerminalIds = new TSimpleArray<int>(oldAnalyzerObj.TerminalIds);
			myThis.localAxisInfoX = new TAxisInfo(oldAnalyzerObj.XAxisInfo);
			myThis.localAxisInfoY = new TAxisInfo(oldAnalyzerObj.YAxisInfo);

            // Display the current properties in the dialog.
            myThis.analyzerNameTextBox.Text = oldAnalyzerObj.AnalyzerName;
            WindowsSupport.SetupComboBox(myThis.analyzerTypeComboBox, TAnalyzer.analyzerTypeStr, (int)oldAnalyzerObj.AnalyzerType);
            myThis.terminalIdsTextBox.Text = oldAnalyzerObj.FormatTerminalIds();

            myThis.freqMinTextBox.Text = oldAnalyzerObj.FreqMin.ToString();
            myThis.freqMaxTextBox.Text = oldAnalyzerObj.FreqMax.ToString();
            myThis.pointsPerDecadeTextBox.Text = oldAnalyzerObj.FreqPointsPerDecade.ToString();
            WindowsSupport.SetupComboBox(myThis.freqPlotTypeComboBox, TAnalyzer.freqPlotTypeStr, (int)oldAnalyzerObj.FreqPlotType);
            myThis.zeroDbRefTextBox.Text = oldAnalyzerObj.FreqZeroDbRef.ToString();

            myThis.digiScopeMinPeriodTextBox.Text = oldAnalyzerObj.DigiScopeMinPeriod.ToString();
            myThis.digiScopeMaxPeriodTextBox.Text = oldAnalyzerObj.DigiScopeMaxPeriod.ToString();

            bool? result = myThis.ShowDialog();
            if (result == true)
            {
                newAnalyzerObj = (TAnalyzer)(oldAnalyzerObj.CopyOf());
                newAnalyzerObj.AnalyzerName = myThis.localAnalyzerName;
                newAnalyzerObj.AnalyzerType = myThis.localAnalyzerType;
                // Assigns the dialog's own array, which validation has already flushed and
                // refilled.
                newAnalyzerObj.TerminalIds = myThis.localTerminalIds;

                newAnalyzerObj.FreqMin = myThis.localFreqMin;
                newAnalyzerObj.FreqMax = myThis.localFreqMax;
                newAnalyzerObj.FreqPointsPerDecade = myThis.localFreqPointsPerDecade;
                newAnalyzerObj.FreqPlotType = myThis.localFreqPlotType;
                newAnalyzerObj.FreqZeroDbRef = myThis.localFreqZeroDbRef;

                newAnalyzerObj.DigiScopeMinPeriod = myThis.localDigiScopeMinPeriod;
                newAnalyzerObj.DigiScopeMaxPeriod = myThis.localDigiScopeMaxPeriod;
                // Period limits may have changed, so previously computed scope plot parameters are
                // discarded.
                newAnalyzerObj.DigiScope_InvalidatePlotParams();

				newAnalyzerObj.XAxisInfo = myThis.localAxisInfoX;
				newAnalyzerObj.YAxisInfo = myThis.localAxisInfoY;

                // For a scope the x axis is forced to a fixed linear time range from the min and
                // max periods, whatever the axis dialog set.
                if (newAnalyzerObj.AnalyzerType == TAnalyzer.TAnalyzerType.digitalOscilloscope)
                {
                    newAnalyzerObj.XAxisInfo.AxisType = TAxisInfo.TAxisType.linear;
                    newAnalyzerObj.XAxisInfo.AutoScale = false;
                    newAnalyzerObj.XAxisInfo.SetupAxisInfo(newAnalyzerObj.DigiScopeMinPeriod, newAnalyzerObj.DigiScopeMaxPeriod);

                    newAnalyzerObj.YAxisInfo.AxisType = TAxisInfo.TAxisType.userStrings;
                }
            }
            else
                newAnalyzerObj = null;

            _newObj = newAnalyzerObj;
        }

        //************************************************************************************
        //  Function: getSelectedFreqPlotType
        //
        //  Purpose:  To match up the freqPlotType combo box with the freqPlotType type definitions.
        //
        //  Parameters:  None
        //
        //  Returns:   The selected freqPlotType type.
        //
        //************************************************************************************
        private TAnalyzer.TFreqPlotType getSelectedFreqPlotType()
        {
            // Assumes the combo was filled from freqPlotTypeStr in enumeration order.
            int i = myThis.freqPlotTypeComboBox.SelectedIndex;
            //  The following cast is OK because the list index order exactly matches the enumeration.
            return (TAnalyzer.TFreqPlotType)i;
        }

        //************************************************************************************
        //  Function: validateDigiScopeMinPeriod
        //
        //  Purpose:  Validates the Digi-Scope Min Period dialog box.  The value in the box is validated
        //            to be the correct type, and is stored in the method's parameter.
        //
        //  Parameters:
        //      _val            out     Valid contents of the dialog's Min Period box.  0 is the default.
        //
        //  Returns:  
        //      true  - Indicates successful validation.  The value is returned in _val.
        //      false - Invalid input in the minPeriodBox.
        //
        //************************************************************************************
        private bool validateDigiScopeMinPeriod(ref double _val)
        {
            return digiScopeMinPeriodControl.ConvertAndValidateDoubleInRange(ref _val, myThis.digiScopeMinPeriodTextBox.Text, this);
        }


        //*******************************************************************
        //  validateDigiScopeMaxPeriod
        //
        //  Validate the digiScopeMaxPeriod double string.
        //
        //  _val            out     The validated number
        //
        //  _return         true  - The string is valid.
        //                  false - The string is invalid.
        //*******************************************************************
        private bool validateDigiScopeMaxPeriod(ref double _val)
        {
            double minPeriod = 0.0;
            // The min period is revalidated here because it becomes the lower bound for the max
            // period; with min 2.0e-3, a max of 1.0e-3 fails.
            bool res = validateDigiScopeMinPeriod(ref minPeriod);
            if (false == res)
                return false;

            TConvertDoubleControl digiScopeMaxPeriodControl =
                new TConvertDoubleControl(minPeriod, 0, TConvertControlTest.CCTestGELower, TConvertControlScale.CCScaleEnabled , badMinDoubleString, null, Resource.strw906/*"bad trace max period"*/);
            
            res = digiScopeMaxPeriodControl.ConvertAndValidateDoubleInRange(ref _val, myThis.digiScopeMaxPeriodTextBox.Text, this);
          
            return res;
        }

        //************************************************************************************
        //     EVENTS
        //************************************************************************************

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
                                        HelpNavigator.Index, Resource.strw891);//"Analyzer Help"
        }

        //*******************************************************************
        //  okButton_Click
        //*******************************************************************
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
			bool retVal = validateDialog();
			if (retVal == false)
				return;

            myThis.DialogResult = true;
            myThis.Close();
        }

        //*******************************************************************
        //  xAxisButton_Click
        //*******************************************************************
        private void xAxisButton_Click(object sender, RoutedEventArgs e)
        {
            TAxisInfo localAxisInfoNew = null;
            // The whole dialog is validated first so the axis dialog opens on axis settings that
            // match the current type and periods.
            bool res = validateDialog();
            if (false == res)
                return;

            if (localAnalyzerType == TAnalyzer.TAnalyzerType.digitalOscilloscope)
            {
                // With DigiScope this call sets the scope's time and terminal axes.
                res = setUpAxesForAnalyzerType(TAnalyzer.TAnalyzerType.digitalOscilloscope);
                if (false == res)
                    return;
            }

            TAxisInfoDialog.UpdateAxisDialog(localAxisInfoX, ref localAxisInfoNew, Definitions.defaultHelpFileName);
            if (null != localAxisInfoNew)
                localAxisInfoX = localAxisInfoNew;
        }

        //*******************************************************************
        //  yAxisButton_Click
        //*******************************************************************
        private void yAxisButton_Click(object sender, RoutedEventArgs e)
        {
            TAxisInfo localAxisInfoNew = null;

            bool res = validateDialog();
            if (false == res)
                return;

            if (localAnalyzerType == TAnalyzer.TAnalyzerType.digitalOscilloscope)
            {
                res = setUpAxesForAnalyzerType(TAnalyzer.TAnalyzerType.digitalOscilloscope);
                if (false == res)
                    return;
            }

            TAxisInfoDialog.UpdateAxisDialog(localAxisInfoY, ref localAxisInfoNew, Definitions.defaultHelpFileName);
            if (null != localAxisInfoNew)
                localAxisInfoY = localAxisInfoNew;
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

        //************************************************************************************
        //  Function: validateTerminalListInDialog
        //
        //  Purpose:  Validates the terminal list that is in the dialog box, and stores its
        //            values in the _terminalIdArr parameter.
        //
        //  Parameters:
        //      _type   in              The analyzer type, which determines the min number of terminals
        //                              to validate
        //      _str	in              The string to validate
        //      _terminalIdArr  out     The array of terminalIds.
        //		
        //  Returns:   
        //      true  - Indicates successful validation.  The value is returned in _terminalIdArr.
        //      false - Invalid input in the string.
        //
        //************************************************************************************
        private bool validateTerminalListInDialog(TAnalyzer.TAnalyzerType _type, string _str, ref TSimpleArray<int> _terminalIdArr)
        {
            // Flushed first so a failed parse never leaves ids from an earlier attempt mixed with
            // new ones.
            _terminalIdArr.Flush();     // Empty the array of any values.
            bool res;

            if (_type == TAnalyzer.TAnalyzerType.digitalOscilloscope)
            {
                // A scope may take a list of terminals, capped at 50; other analyzer types take
                // exactly one. The list is shown joined by ',' (FormatTerminalIds), and is split on
                // white space.
                res = localTerminalIdsControl.ConvertAndValidateIntArrayInRange(
                    ref _terminalIdArr, _str.Replace(',', ' '), 50, this);
            }
            else
            {
                int tempVal = 0;
                res = localTerminalIdsControl.ConvertAndValidateIntInRange(ref tempVal, _str, this);
                if (res)
                    _terminalIdArr.Push(tempVal);
            }

            return res;
        }

        //************************************************************************************
        //  Function: validateDialog
        //
        //  Purpose:  Validates the contents of the dialog.  If the dialog data is valid, it is copied
        //            to its appropriate location in this class.
        //
        //  Parameters:  None
        //		
        //  Returns:   
        //      false - There was an error validating the contents of the dialog.
        //      true  - The contents of the dialog is valid, and has been copied into the 
        //              appropriate locations in this class.
        //
        //************************************************************************************

        private bool validateDialog()
        {

            bool valid;

            // Analyzer name.
            localAnalyzerName = myThis.analyzerNameTextBox.Text;

            // Analyzer type.
            localAnalyzerType = (TAnalyzer.TAnalyzerType)myThis.analyzerTypeComboBox.SelectedIndex;

            // Each step returns at the first failure, leaving the later fields of this instance
            // with their previous values.
            valid = validateTerminalListInDialog(localAnalyzerType, myThis.terminalIdsTextBox.Text, ref localTerminalIds);
            if (valid == false)
                return false;

            // Plot options.
            valid = localFreqMinControl.ConvertAndValidateDoubleInRange(ref localFreqMin, myThis.freqMinTextBox.Text, this);
            if (valid == false)
                return false;

            // Freq Max
            valid = localFreqMinControl.ConvertAndValidateDoubleInRange(ref localFreqMax, myThis.freqMaxTextBox.Text, this);
            if (valid == false)
                return false;

            // Freq Points/decade
            valid = localFreqPointsPerDecadeControl.ConvertAndValidateIntInRange(ref localFreqPointsPerDecade, myThis.pointsPerDecadeTextBox.Text, this);
            if (valid == false)
                return false;

            // freq plot type
            // Remember that numbers in the combo box correspond to the list #define numbers.
            localFreqPlotType = (TAnalyzer.TFreqPlotType)myThis.freqPlotTypeComboBox.SelectedIndex;

            valid = localFreqZeroDbRefControl.ConvertAndValidateDoubleInRange(ref localFreqZeroDbRef, myThis.zeroDbRefTextBox.Text, this);
            if (valid == false)
                return false;

            // DigiScope as well.
            valid = validateDigiScopeMinPeriod(ref localDigiScopeMinPeriod);
            if (valid == false)
                return false;

            valid = validateDigiScopeMaxPeriod(ref localDigiScopeMaxPeriod);
            if (valid == false)
                return false;

            // Axis setup runs last because it reads the plot type and the periods validated above.
            valid = setUpAxesForAnalyzerType(localAnalyzerType);
            if (valid == false)
                return false;

            return true;
        }

        //************************************************************************************

        private bool setUpAxesForAnalyzerType(TAnalyzer.TAnalyzerType _analyzerType)
        {
            double minVal, maxVal;

            switch (_analyzerType)
            {
                case TAnalyzer.TAnalyzerType.frequencyResponse:
                    // Get the TFreqPlotType
                    TAnalyzer.TFreqPlotType freqPlotType = getSelectedFreqPlotType();
                    // A frequency plot uses an autoscaled logarithmic frequency axis and a linear
                    // y axis titled by the chosen plot type.
                    localAxisInfoX.title = TAnalyzer.frequencyHertzStr;
                    localAxisInfoX.autoScale = true;
                    localAxisInfoX.axisType = TAxisInfo.TAxisType.logarithmic;

                    localAxisInfoY.title = TAnalyzer.freqPlotTypeStr[(int)freqPlotType];
                    localAxisInfoY.autoScale = true;
                    localAxisInfoY.axisType = TAxisInfo.TAxisType.linear;

                    break;

                // Any other analyzer type leaves the axis info unchanged.
                case TAnalyzer.TAnalyzerType.digitalOscilloscope:
                    // Display time along the x-axis, and the terminals along the y-axis
                    minVal = 0.0;
                    maxVal = 0.0;
                    bool retVal = validateDigiScopeMinPeriod(ref minVal);
                    if (retVal == false)
                        return retVal;
                    retVal = validateDigiScopeMaxPeriod(ref maxVal);
                    if (retVal == false)
                        return retVal;

                    localAxisInfoX.title = TAnalyzer.timeSecondsStr;
                    localAxisInfoX.autoScale = false;
                    localAxisInfoX.axisType = TAxisInfo.TAxisType.linear;
                    localAxisInfoX.SetupLinearAxisInfo(minVal, maxVal);

                    localAxisInfoY.title = TAnalyzer.terminalStr;
                    localAxisInfoY.autoScale = false;
                    localAxisInfoY.axisType = TAxisInfo.TAxisType.linear;
                    // The y axis of a scope is a fixed 0 to 100 terminal range.
                    localAxisInfoY.SetupLinearAxisInfo(0, 100);
                    break;
            }
            
            return true;
        }
    }
}
