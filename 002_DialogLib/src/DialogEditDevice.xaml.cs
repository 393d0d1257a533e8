/*
 * A modal WPF dialog that edits the id, name and, when the device has one, the value of an analog
 * drawing object, and hands back an edited copy. EditDeviceDialog builds the window, stores it in
 * a static field, fills the controls from the old object and blocks in ShowDialog. okButton_Click
 * parses the text boxes into deviceIdNew and deviceValueNew and closes with DialogResult true.
 * EditDeviceDialog then copies the old object and applies those values. Any other close returns
 * null through the ref parameter. The button handlers reach the open dialog through the static
 * field rather than through this.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using DrawToolsLib;
using Utilities;
using TR = Tips_RS.Properties.Resources;


namespace DialogLib {
   public class DialogEditDevice : Window, System.Windows.Markup.IComponentConnector {

      #region Fields 

      /// <summary>
      /// The open dialog, shared by EditDeviceDialog and the click handlers; the constructor clears
      /// it and EditDeviceDialog assigns it right after construction.
      /// </summary>
      private static DialogEditDevice staticDlg_DialogEditDevice = null;
      /// <summary>
      /// The object being edited; okButton_Click asks it HasDeviceValue to decide whether the value
      /// box is parsed at all.
      /// </summary>
      private TBasicAnalogObject _mainDiagram_Current_basicAnalogObject;

      // this value is the deviceId that we're creating -- read in okButton_Click()
      private int deviceIdNew;
      /// <summary>
      /// Parsed value from the value box; it is only written when the edited object has a device
      /// value.
      /// </summary>
      private double deviceValueNew;

      // to keep track of all components in the window
      internal System.Windows.Controls.Button CancelButton;

      internal System.Windows.Controls.Button HelpButton;

      internal System.Windows.Controls.Label TypeStrLabel;
      internal System.Windows.Controls.Label NameLabel;
      internal System.Windows.Controls.Label TypeCharLabel;
      internal System.Windows.Controls.Label ValueLabel;
      internal System.Windows.Controls.Label IdLabel;
      internal System.Windows.Controls.TextBox DeviceIdTextBox;
      internal System.Windows.Controls.TextBox DeviceValueTextBox;
      internal System.Windows.Controls.Button OkButton;
      internal System.Windows.Controls.TextBox DeviceNameTextBox;

      #endregion Fields 

      #region Constructors 

      /// <summary>
      /// InitializeComponent loads the XAML and runs Connect, so every control field is set before
      /// EditDeviceDialog touches them.
      /// </summary>
      public DialogEditDevice() {
         this.InitializeComponent();
        
         // creating a DialogEditDevice object requires that this value be null first
         staticDlg_DialogEditDevice = null;


      }

      #endregion Constructors 

      #region Methods 

      // Public Methods 

      public static void EditDeviceDialog(TBasicObject _oldObj, ref TBasicObject _newObj) {
         // The cast throws if the object passed in is not a TBasicAnalogObject.
         TBasicAnalogObject oldObj = (TBasicAnalogObject)_oldObj;
         TBasicAnalogObject newObj = null;

         // create the dialogBox, storing in a static var that can be accessed from outside the OK button's code
         staticDlg_DialogEditDevice = new DialogEditDevice();
         // Ties the modal window to the main window.
         staticDlg_DialogEditDevice.Owner = globals.mainWindow;


         // remember a pointer to this device
         staticDlg_DialogEditDevice._mainDiagram_Current_basicAnalogObject = oldObj;

         // set the initial data values
         staticDlg_DialogEditDevice.TypeStrLabel.Content = oldObj.ObjectTypeStr();
         // Both type labels come from the old object and are display only; they are never read
         // back.
         staticDlg_DialogEditDevice.TypeCharLabel.Content = oldObj.ObjectTypeChar();

         staticDlg_DialogEditDevice.DeviceIdTextBox.Text = oldObj.DeviceId.ToString();
         staticDlg_DialogEditDevice.DeviceNameTextBox.Text = oldObj.DeviceName;
         // Devices without a value get a disabled value box, and okButton_Click skips parsing it
         // under the same test.
         if(oldObj.HasDeviceValue()) {
            staticDlg_DialogEditDevice.DeviceValueTextBox.Text = oldObj.DeviceValue.ToString();
         } else {
            staticDlg_DialogEditDevice.DeviceValueTextBox.IsEnabled = false;
         }

         // show it and wait for return
         bool? _result = staticDlg_DialogEditDevice.ShowDialog();

         // make a new Object
         if(_result == true) {

            // make a new object of the same type as oldObj and read values from the Dialog
            newObj = (TBasicAnalogObject)oldObj.CopyOf();           
            // Safe to read here because a true result only comes from okButton_Click after both
            // fields were filled.
            newObj.DeviceId  = staticDlg_DialogEditDevice.deviceIdNew;
            newObj.DeviceName = string.Copy(staticDlg_DialogEditDevice.DeviceNameTextBox.Text);   
            // Same guard as okButton_Click, so deviceValueNew is copied only when it was actually
            // parsed.
            if(oldObj.HasDeviceValue()) newObj.DeviceValue = staticDlg_DialogEditDevice.deviceValueNew;


         } else {
            // A null result tells the caller that nothing changed.
            newObj = null;
         }

         // return the new object to the calling method
         _newObj = newObj;
      }

      // Private Methods 

      // the OK button
      private void okButton_Click(object sender, RoutedEventArgs e) {

         // handle missing text in the add boxes
         if(DeviceIdTextBox.Text.Length <= 0) deviceIdNew = 0;
         else if(!Definitions.deviceIdControlInfo.ConvertAndValidateIntInRange(ref deviceIdNew, DeviceIdTextBox.Text, staticDlg_DialogEditDevice)) return;

         // Example: an empty id box gives deviceIdNew 0, while text that fails the range check
         // makes the validator return false, so the handler returns and the dialog stays open for
         // correction.
         if(_mainDiagram_Current_basicAnalogObject.HasDeviceValue()) {
            // handle missing text in the add boxes
            if(DeviceValueTextBox.Text.Length <= 0) deviceValueNew = 0;
            else if(!Definitions.deviceValueControlInfo.ConvertAndValidateDoubleInRange(ref deviceValueNew, DeviceValueTextBox.Text, staticDlg_DialogEditDevice)) return;
         }

         // Setting DialogResult on a window shown with ShowDialog makes that call return true.
         staticDlg_DialogEditDevice.DialogResult = true;

         staticDlg_DialogEditDevice.Close();
      }

      // the Cancel button
      private void cancelButton_Click(object sender, RoutedEventArgs e) {

         // A false result makes EditDeviceDialog return a null object.
         staticDlg_DialogEditDevice.DialogResult = false;
         
         staticDlg_DialogEditDevice.Close();
      }

      private void helpButton_Click(object sender, RoutedEventArgs e) {
         // Opens the default help file at its keyword index, using a keyword held in the
         // resources.
         Help.ShowHelp(null, Definitions.defaultHelpFileName, HelpNavigator.KeywordIndex, TR.h1071);
      }

      private void Window_Loaded(object sender, RoutedEventArgs e) {
      }

      # region Windows Form Designer generated code
      /// <summary>
      /// Makes InitializeComponent load the XAML only once, even when it is called again.
      /// </summary>
      private bool _contentLoaded;

      /// <summary>
      /// InitializeComponent
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCode]
      public void InitializeComponent() {
         if(_contentLoaded) {
            return;
         }
         _contentLoaded = true;
         System.Uri resourceLocater = new System.Uri(TR.h3799, System.UriKind.Relative);


         System.Windows.Application.LoadComponent(this, resourceLocater);
      }


      [System.Diagnostics.DebuggerNonUserCode()]
      [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
      void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
         // Each connectionId matches one element or event hookup declared in the XAML. Case 1 is
         // the window itself, and the other cases store a control in its field and, for buttons,
         // attach the click handler.
         switch(connectionId) {
            case 1:
               ((DialogLib.DialogEditDevice)(target)).Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);
               break;
            case 2:
               this.CancelButton = ((System.Windows.Controls.Button)(target));
               this.CancelButton.Click += new System.Windows.RoutedEventHandler(this.cancelButton_Click);
               break;
            case 3:
               this.HelpButton = ((System.Windows.Controls.Button)(target));
               this.HelpButton.Click += new System.Windows.RoutedEventHandler(this.helpButton_Click);
               break;
            case 4:
               this.TypeStrLabel = ((System.Windows.Controls.Label)(target));
               break;
            case 5:
               this.NameLabel = ((System.Windows.Controls.Label)(target));
               break;
            case 6:
               this.TypeCharLabel = ((System.Windows.Controls.Label)(target));
               break;
            case 7:
               this.ValueLabel = ((System.Windows.Controls.Label)(target));
               break;
            case 8:
               this.IdLabel = ((System.Windows.Controls.Label)(target));
               break;
            case 9:
               this.DeviceIdTextBox = ((System.Windows.Controls.TextBox)(target));
               break;
            case 10:
               this.DeviceValueTextBox = ((System.Windows.Controls.TextBox)(target));
               break;
            case 11:
               this.OkButton = ((System.Windows.Controls.Button)(target));
               this.OkButton.Click += new System.Windows.RoutedEventHandler(this.okButton_Click);
               break;
            case 12:
               this.DeviceNameTextBox = ((System.Windows.Controls.TextBox)(target));
               break;
            default:
               _contentLoaded = true;
               break;
         }
      }

      #endregion

      #endregion Methods 
   

   }
}
