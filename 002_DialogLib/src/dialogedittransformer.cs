/*
 * A modal WPF dialog for editing the device id, name, inductances, polarity and core type of a
 * DrawToolsLib.TInductor. EditTransformerDialog creates the window, fills its controls from the
 * old object and shows it modally. okButton_Click parses and validates the text boxes into
 * instance fields and sets DialogResult only when every field passes. After ShowDialog returns
 * true, EditTransformerDialog copies the old inductor, applies those fields and the combo box
 * selections, and hands the copy back through the ref parameter, or null otherwise. The static
 * dialog field links the static entry point to the instance handlers, which act on it rather than
 * on this.
 */
using System;
using System.Windows;

namespace DialogLib
{
  /// <summary>
  /// Interaction logic for DialogEditTransformer.xaml
  /// </summary>
  public partial class DialogEditTransformer : Window {

    // ***************************************************************************
    // Class Variables
    // ***************************************************************************

    static private DialogEditTransformer dialog;

    private DrawToolsLib.TInductor orObj;
    /// <summary>
    /// Filled by okButton_Click and read by EditTransformerDialog only after ShowDialog returns
    /// true, so their values matter only on that path.
    /// </summary>
    private int deviceId;
    private double primaryInductance, secondaryInductance, mutualInductance;

    // ***************************************************************************
    // Initialization
    // ***************************************************************************

    public DialogEditTransformer() {
      InitializeComponent();
      // EditTransformerDialog assigns dialog right after construction, so the button handlers see
      // the new window through it.
      dialog = null;
    }

    // ***************************************************************************

    static readonly Utilities.TConvertDoubleControl ConvertInductancePrim = new Utilities.TConvertDoubleControl(
      0.0,
      -1.0,
      Utilities.TConvertControlTest.CCTestGELower,
      Utilities.TConvertControlScale.CCScaleDisabled,
      "Primary inductance must be >= 0.0",
      null,
      null);

    /// <summary>
    /// Like the primary converter, its test kind and message accept only values &gt;= 0.0 as the
    /// lower bound, with scaling disabled.
    /// </summary>
    static readonly Utilities.TConvertDoubleControl ConvertInductanceSec = new Utilities.TConvertDoubleControl(
      0.0,
      -1.0,
      Utilities.TConvertControlTest.CCTestGELower,
      Utilities.TConvertControlScale.CCScaleDisabled,
      "Secondary inductance must be >= 0.0",
      null,
      null);

    static readonly Utilities.TConvertDoubleControl ConvertInductanceMut = new Utilities.TConvertDoubleControl(
      0.0,
      -1.0,
      Utilities.TConvertControlTest.CCTestGELower,
      Utilities.TConvertControlScale.CCScaleDisabled,
      "Mutual inductance must be >= 0.0",
      null,
      null);

    // ***************************************************************************

    static public void EditTransformerDialog(DrawToolsLib.TBasicObject _oldObj,
                                             ref DrawToolsLib.TBasicObject _newObj) {
      
      // The cast throws InvalidCastException if _oldObj is not a TInductor.
      DrawToolsLib.TInductor oldInductor = (DrawToolsLib.TInductor)_oldObj;
      DrawToolsLib.TInductor newInductor = null;

      dialog = new DialogEditTransformer();
      dialog.Owner = DrawToolsLib.globals.mainWindow;

      // Save Original Object
      dialog.orObj = oldInductor;

      // Fill in old values.
      dialog.deviceIdTextBox.Text = oldInductor.DeviceId.ToString();
      dialog.deviceNameTextBox.Text = oldInductor.DeviceName;
      dialog.primaryInductanceTextBox.Text = oldInductor.PrimaryInductance.ToString();
      dialog.secondaryInductanceTextBox.Text = oldInductor.SecondaryInductance.ToString();
      dialog.mutualInductanceTextBox.Text = oldInductor.MutualInductance.ToString();

      // polarityToIndex turns the enum value into a combo index; the reverse table indexToPolarity
      // is applied to SelectedIndex when the result is built.
      Utilities.WindowsSupport.SetupComboBox(dialog.polarityComboBox,
                                             DrawToolsLib.TInductor.polarityStr,
                                             DrawToolsLib.TInductor.polarityToIndex[(int)oldInductor.Polarity]);
      
      Utilities.WindowsSupport.SetupComboBox(dialog.coreTypeComboBox,
                                             DrawToolsLib.TInductor.coreTypeStr,
                                             DrawToolsLib.TInductor.coreTypeToIndex[(int)oldInductor.CoreType]);
            
      // Blocks until the window closes; closing without pressing OK leaves DialogResult false, so
      // ok.Value is false, not null.
      bool? ok = dialog.ShowDialog();

      if (ok.Value) {
        // Edits go onto a copy, so oldInductor itself is never changed by this dialog.
        newInductor = (DrawToolsLib.TInductor)oldInductor.CopyOf();
        newInductor.DeviceId = dialog.deviceId;
        // String.Copy gives the new object its own string instance instead of the text box's.
        newInductor.DeviceName = String.Copy(dialog.deviceNameTextBox.Text);
        newInductor.PrimaryInductance = dialog.primaryInductance;
        newInductor.SecondaryInductance = dialog.secondaryInductance;
        newInductor.MutualInductance = dialog.mutualInductance;
        newInductor.Polarity = DrawToolsLib.TInductor.indexToPolarity[dialog.polarityComboBox.SelectedIndex];
        newInductor.CoreType = DrawToolsLib.TInductor.indexToCoreType[dialog.coreTypeComboBox.SelectedIndex];
        newInductor.SetVisibleItems();
      } else {
        newInductor = null;
      }
      // A null result tells the caller the edit was cancelled.
      _newObj = newInductor;
    }

    // ***************************************************************************

    private void okButton_Click(Object sender, RoutedEventArgs e) {
      bool converted;

      // An empty box is not an error: it stores 0, just as empty inductance boxes store 0.0.
      if (dialog.deviceIdTextBox.Text.Length > 0) {
        converted = DrawToolsLib.Definitions.deviceIdControlInfo.ConvertAndValidateIntInRange(
          ref deviceId,
          dialog.deviceIdTextBox.Text,
          dialog);
        // Returning without setting DialogResult keeps the dialog open so the user can correct the
        // field. Fields parsed before the failure keep their new values, but they are read only
        // after a later successful OK.
        if (!converted) return;
      } else {
        deviceId = 0;
      }

      if (dialog.primaryInductanceTextBox.Text.Length > 0) {
        converted = ConvertInductancePrim.ConvertAndValidateDoubleInRange(
          ref primaryInductance,
          dialog.primaryInductanceTextBox.Text,
          dialog);
        if (!converted) return;
      } else {
        primaryInductance = 0.0;
      }

      if (dialog.secondaryInductanceTextBox.Text.Length > 0) {
        converted = ConvertInductanceSec.ConvertAndValidateDoubleInRange(
          ref secondaryInductance,
          dialog.secondaryInductanceTextBox.Text,
          dialog);
        if (!converted) return;
      } else {
        secondaryInductance = 0.0;
      }

      if (dialog.mutualInductanceTextBox.Text.Length > 0) {
        converted = ConvertInductanceMut.ConvertAndValidateDoubleInRange(
          ref mutualInductance,
          dialog.mutualInductanceTextBox.Text,
          dialog);
        if (!converted) return;
      } else {
        mutualInductance = 0.0;
      }

      // Reached only when all four fields parsed or were empty, so ShowDialog then returns true.
      dialog.DialogResult = true;
      dialog.Close();
    }

    private void cancelButton_Click(Object sender, RoutedEventArgs e) {
      // Makes EditTransformerDialog skip the copy and return null.
      dialog.DialogResult = false;
      dialog.Close();
    }

    // Help button
    private void helpButton_Click(object sender, RoutedEventArgs e) {
      // Opens the default help file's keyword index, using lib.languageInfo.InductorNotSupported
      // as the keyword.
      System.Windows.Forms.Help.ShowHelp(null,
                                         DrawToolsLib.Definitions.defaultHelpFileName,
                                         System.Windows.Forms.HelpNavigator.KeywordIndex,
                                         lib.languageInfo.InductorNotSupported);
    }

    private void Window_Loaded(Object sender, RoutedEventArgs e) {
    }
  }
}
