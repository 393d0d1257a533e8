using System.Windows;
using System.Windows.Controls;
using Utilities;
using DrawToolsLib;

namespace DialogLib
{
    public partial class DialogEditFipFlop : Window
    {
        /// <summary>
        /// As in the goal seeker dialog, handlers act through this instance, which the entry method
        /// sets after construction.
        /// </summary>
        private static DialogEditFipFlop single = null;

        // Data about flip flop gate.
        private TDigitalFlipFlop oldFlipFlop;
        /// <summary>
        /// deviceId is 0 when the id box is left empty.
        /// </summary>
        int deviceId;
        string deviceName;

        TDigitalFlipFlop.TFlipFlopType flipFlopType;
        TDigitalFlipFlop.TOutputType outputType;
        TDigitalFlipFlop.TClockType clockType;
        TDigitalFlipFlop.TPresetType presetType;
        TDigitalFlipFlop.TClearType clearType;

        public DialogEditFipFlop()
        {
            InitializeComponent();

            single = null;
        }

        // Main dialog entry.
        public static
        void
        EditFlipFlopDialog(TBasicObject _oldObj, ref TBasicObject _newObj)
        {
            // old (passed) object.
            TDigitalFlipFlop oldFlipFlop = (TDigitalFlipFlop)_oldObj;
            // On OK, _newObj ends up a newly built flip-flop; on cancel it is null. _oldObj must
            // be a TDigitalFlipFlop.
            TDigitalFlipFlop newFlipFlop = null;

            single = new DialogEditFipFlop();
            single.Owner = globals.mainWindow;       // ensures Dialog inside its parent's window, and in centre.

            single.oldFlipFlop = oldFlipFlop;

            // device id.
            single.deviceIdText.Text = oldFlipFlop.DeviceId.ToString();

            // device name.
            single.deviceNameText.Text = oldFlipFlop.DeviceName;

            // flip flop type: D, T, RS, JK.
            WindowsSupport.SetupComboBox(single.flipFlopTypeCombo, TDigitalFlipFlop.flipFlopTypeStr,
                (int)oldFlipFlop.FlipFlopType);

            // output type: single or dual.
            WindowsSupport.SetupComboBox(single.outputTypeCombo, TDigitalFlipFlop.outputStr,
                (int)oldFlipFlop.OutputType);

            // clock type: straight or with prenegation symbols.
            WindowsSupport.SetupComboBox(single.clockTypeCombo, TDigitalFlipFlop.clockTypeStr,
                (int)oldFlipFlop.ClockType);

            // preset type: straigh or with prenegation symbols.
            WindowsSupport.SetupComboBox(single.presetTypeCombo, TDigitalFlipFlop.presetStr,
                (int)oldFlipFlop.PresetType);

            // clear type: straigh or with prenegation symbols.
            WindowsSupport.SetupComboBox(single.clearTypeCombo, TDigitalFlipFlop.clearStr,
                (int)oldFlipFlop.ClearType);

            // Blocks until the window closes; only the OK handler sets DialogResult true.
            bool resp = (bool)(single.ShowDialog());

            if (resp == true)
            {
                // obtain out line of modified gate.
                TNormalizedOutlineStruct outlineInfo = TDigitalFlipFlop.NormalizedOutlineInfo(single.flipFlopType,
                    single.clockType, single.presetType, single.clearType, single.outputType);
                // The outline comes from the chosen type, clock, preset, clear and output options,
                // so changing an option changes the shape.
                TDeviceOutline outline = outlineInfo.outline;
                TStaticOutlinePoint createOffset = outlineInfo.createOffset;

                // Create a new flip flop with new params AND in exact same position as old one.
                TFontStoreReference fnt = oldFlipFlop.FontStoreRef;
                // Built new instead of copied, because the outline changes. It keeps the old
                // object id, anchor, colours, scale, rotation, font and adornments.
                newFlipFlop = new TDigitalFlipFlop(oldFlipFlop.ObjectId, oldFlipFlop.Anchor, oldFlipFlop.LineWidth,
                            oldFlipFlop.ForegroundColor, oldFlipFlop.BackgroundColor, oldFlipFlop.ActualScale, oldFlipFlop.RotationAngle, outline,
                            single.deviceName, single.deviceId, fnt, single.flipFlopType,
                            single.clockType, single.presetType, single.clearType, single.outputType, oldFlipFlop.Adornments);

                // Node ids are aligned to the old object before the bounds are recomputed.
                newFlipFlop.AlignNodeIdsToOldObj(oldFlipFlop);

                newFlipFlop.ResetBounds();     // need to do this lest old device id didn't use actual minimum space it needed to draw with (e.g. number < 10)
            }
            else
            {
                newFlipFlop = null;
            }

            // Null tells the caller the edit was cancelled.
            _newObj = newFlipFlop;
        }

        // OK button pressed.
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            bool resp;
            
            // device id.
            if (single.deviceIdText.Text.Length > 0)
            {
                // Only non-empty text is validated; empty text gives id 0.
                resp = Definitions.deviceIdControlInfo_0.ConvertAndValidateIntInRange(ref deviceId, single.deviceIdText.Text, this);
                if (!resp)
                    return;
            }
            else
                deviceId = 0;

            // device name.
            deviceName = single.deviceNameText.Text;

            // flip flop type: D, T, RS, JK.
            flipFlopType = (TDigitalFlipFlop.TFlipFlopType)(single.flipFlopTypeCombo.SelectedIndex);

            // output type: dual or single
            outputType = (TDigitalFlipFlop.TOutputType)(single.outputTypeCombo.SelectedIndex);

            // clock type: straight or with prenegation symbols.
            clockType = (TDigitalFlipFlop.TClockType)(single.clockTypeCombo.SelectedIndex);

            // preset type: straight or with prenegation symbols.
            presetType = (TDigitalFlipFlop.TPresetType)(single.presetTypeCombo.SelectedIndex);

            // clear type: straight or with prenegation symbols.
            clearType = (TDigitalFlipFlop.TClearType)(single.clearTypeCombo.SelectedIndex);

            // The type and pin options are not cross-checked here; any combination closes the
            // dialog.
            single.DialogResult = true;
            single.Close();
        }

        // Cancel button pressed.
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            single.DialogResult = false;
            single.Close();
        }

        // Help button pressed.
        private void helpButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the help file at the "Flip-flop" keyword index entry.
            System.Windows.Forms.Help.ShowHelp(null, Definitions.defaultHelpFileName, System.Windows.Forms.HelpNavigator.KeywordIndex, "Flip-flop");
        }

        // window loaded.
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
