namespace DialogLib
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using Utilities;
    using DrawToolsLib;
    using System.Windows.Forms;

    /// <summary>
    /// Interaction logic for DialogEditTransistorParameters.xaml
    /// </summary>

    public partial class DialogEditTransistorParameters : Window
    {
        /// <summary>
        /// Each dialog is shown modally through a static entry point, so one instance at a time
        /// lives in this field and the handlers act on it rather than on this.
        /// </summary>
        private static DialogEditTransistorParameters dlg;

        private TTransistorParam paramsStarting = null;
        /// <summary>
        /// Slots 0 to 5 hold the editable inputs and 6 to 9 the read-only calculated boxes, so each
        /// index equals the numeric value of the matching TParameterType.
        /// </summary>
        private System.Windows.Controls.TextBox[] parameterTextBoxes = new System.Windows.Controls.TextBox[(int)TTransistorParam.TParameterType.numOfParameters];
        private TTransistorParam paramsNow = null;

        public DialogEditTransistorParameters()
        {
            InitializeComponent();

            dlg = null;
        }

        /// <summary>
        /// Returns a copy of the edited parameters in _newParams on OK, or null on Cancel;
        /// _oldParams itself is never changed by this dialog.
        /// </summary>
        public static void EditTransistorParameters(TTransistorParam _oldParams,ref TTransistorParam _newParams)
        {
            dlg = new DialogEditTransistorParameters();
            dlg.Owner = globals.mainWindow;
            dlg.paramsStarting = _oldParams;
            // Edits go into a separate copy so that cancelling leaves the caller's object as it
            // was.
            dlg.paramsNow = new TTransistorParam(_oldParams);
            // parameterTextBoxes must be filled before any Text is set below, because setting Text fires
            // TextChanged, which reads parameterTextBoxes through validateParameter.
            dlg.parameterTextBoxes[0] = dlg.IcTextBox;
            dlg.parameterTextBoxes[1] = dlg.FtTextBox;
            dlg.parameterTextBoxes[2] = dlg.BetaTextBox;
            dlg.parameterTextBoxes[3] = dlg.CmuTextBox;
            dlg.parameterTextBoxes[4] = dlg.HoeTextBox;
            dlg.parameterTextBoxes[5] = dlg.RxTextBox;
            dlg.parameterTextBoxes[6] = dlg.CalculatedTextBoxOne;
            dlg.parameterTextBoxes[7] = dlg.CalculatedTextBoxTwo;
            dlg.parameterTextBoxes[8] = dlg.CalculatedTextBoxThree;
            dlg.parameterTextBoxes[9] = dlg.CalculatedTextBoxFour;
            TTransistorParam.TParameterType parameterType = TTransistorParam.TParameterType.firstParameter;
            for (; parameterType <= TTransistorParam.TParameterType.ro; 
                                                                                    parameterType++)
            {
                // Each assignment raises TextChanged for the editable boxes, which validates the
                // value and refreshes the calculated boxes while the dialog is still being filled.
                dlg.parameterTextBoxes[(int)parameterType].Text =  valueText(dlg.paramsNow,parameterType);
            }
            // ShowDialog blocks until the handlers set DialogResult, so the null check on Value
            // only fails if the window closes another way.
            bool done = dlg.ShowDialog().Value;
            if (done) {
                // The user selected the OK button.  Pass the contents of
                //  the text box to the calling application
                _newParams = dlg.paramsNow;
            } else {
                // The user selected the CANCEL button
                _newParams = null;    // NULL indicates a CANCEL
            }
        }
       
        /// <summary>
        /// Shows a stored value divided by its scaling factor, so the text is in the units the user
        /// types; a factor of 1e-3 turns a stored 0.002 into "2".
        /// </summary>
        static string valueText(TTransistorParam obj,TTransistorParam.TParameterType parameterType)
        {
            int i = (int)parameterType;
            double scale = TTransistorParam.scalingFactor[i];
            return (obj.ValueOf(parameterType) / scale).ToString();
        }

        /// <summary>
        /// Called both on each keystroke and from OK; a failure shows a message and leaves
        /// paramsNow unchanged for that parameter.
        /// </summary>
        bool validateParameter(TTransistorParam.TParameterType parameterType)
        {
            /// Test if value in text string is legal. If test passes, return true and
            /// set value in paramsNow. Otherwise return false;
            string errMsg;
            bool test;
            double val = 0.0;

            int i = (int)parameterType;
            string s = dlg.parameterTextBoxes[i].Text;
            
            double scale = TTransistorParam.scalingFactor[i];

            errMsg = "The value of the transistor parameter '" +
                TTransistorParam.paramNameStr[i] + "' in the\n" +
                                                    "EditTransistorParameters dialog\n";
            // The lower bound 0 with GE means negative entries are rejected; the -1 upper bound
            // goes with a GE-only test.
            TConvertDoubleControl valueControl = new TConvertDoubleControl(0.0, -1, 
                                                        TConvertControlTest.CCTestGELower, 
                                                        TConvertControlScale.CCScaleDisabled, 
                                                        errMsg, null, null);
            test = valueControl.ConvertAndValidateDoubleInRange(ref val, s, dlg);
            if (!test) {
                // Entry is illegal and has already triggered an error message
                return false;
            }
            // The text is in display units, so it is multiplied back by the same factor valueText
            // divides by before being stored.
            paramsNow.Set(parameterType, val * scale);

            // Recomputing after every accepted entry keeps the read-only boxes in step with the
            // inputs.
            updateCalculatedValues();

            return true;
        } 

        void updateCalculatedValues()
        {
            // This is the same object as paramsNow, not a copy, so the recalculation updates the
            // values returned on OK.
            TTransistorParam paramN = paramsNow;
            paramN.UpdateCalculatedParameters();
            // Update Gm, Re, Rpi, and Vo boxes
            for (int i = (int)TTransistorParam.TParameterType.gm; 
                                        i <= (int)TTransistorParam.TParameterType.ro; i++ )
            {
                parameterTextBoxes[i].Text = valueText(paramN, (TTransistorParam.TParameterType)i);
            }
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            bool test;
            /// "Registering" a text change does not guarantee valid input. So, before closing and 
            /// returning values, test each of these entries and refuse to close if any of 
            /// tests do not pass.

            for (int i = (int)TTransistorParam.TParameterType.ic; 
                                        i <= (int)TTransistorParam.TParameterType.ro; i++)
            {
                // The loop also covers the calculated slots, since their boxes were filled from
                // valid values; the first failure keeps the dialog open.
                test = validateParameter((TTransistorParam.TParameterType)i);
                if (!test) return;
            }

            // The user pressed 'OK'.  Close the dialog.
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
            // The help topic is found by keyword in the shared help file; the owner argument is
            // null.
            Help.ShowHelp(null, Definitions.defaultHelpFileName, HelpNavigator.KeywordIndex, global::Resources.StringDecoder.DecodeString(3714));
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void textChangedIc(object sender, TextChangedEventArgs e)
        {
            validateParameter(TTransistorParam.TParameterType.ic); 
        }

        private void textChangedfT(object sender, TextChangedEventArgs e)
        {
            bool test = validateParameter(TTransistorParam.TParameterType.ft);
        }

        private void textChangedBeta(object sender, TextChangedEventArgs e)
        {
            bool test = validateParameter(TTransistorParam.TParameterType.beta);
        }

        private void textChangedCmu(object sender, TextChangedEventArgs e)
        {
            bool test = validateParameter(TTransistorParam.TParameterType.cmu);
        }

        private void textChangedHoe(object sender, TextChangedEventArgs e)
        {
            bool test = validateParameter(TTransistorParam.TParameterType.hoe);
        }

        private void textChangedRx(object sender, TextChangedEventArgs e)
        {
            bool test = validateParameter(TTransistorParam.TParameterType.rx);
        }
    }
}
