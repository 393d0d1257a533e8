using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using DrawToolsLib;
using Utilities;
using TR = Tips_RS.Properties.Resources;

namespace DialogLib {
   /// <summary>
   /// Modal editor for a TDigitalIC. EditICDialog hands back a new object through its ref
   /// parameter, or null when the dialog is cancelled or left through the View button.
   /// </summary>
   public class DialogEditIC : Window, System.Windows.Markup.IComponentConnector {

      #region Fields 


      /// <summary>
      /// The button handlers read and write the dialog through this static, so only one instance
      /// may be active at a time. EditICDialog reassigns it on each call.
      /// </summary>
      private static DialogEditIC staticDlg_DialogEditIC = null;

      // the oldIC we are editing
      private TDigitalIC oldIC;

      // new deviceId
      private int deviceIdNew;

      // new name (or "", never null)
      private string nameNew;

      // new devicePartNum (or "", never null)
      private string devicePartNumNew;

      // new Tpin'sOnSide_Input
      private int NumOfSideInputsNew = 0;

      // new _Tpin'sOnTop_Input
      private int NumOfTopInputsNew = 0;

      // new ShowPins
      private bool ShowPinsNew = false;

      // new ShowPinNumbers
      private bool ShowPinNumbersNew = false;

      // the internal diagram we are editing
      internal DrawingCanvas openedChildCanvas = null;
      
 
      // for keeping track of components
      internal System.Windows.Controls.Button OkButton;
      internal System.Windows.Controls.Button CancelButton;
      internal System.Windows.Controls.Button HelpButton;

      internal System.Windows.Controls.Label DeviceIdLabel;
      internal System.Windows.Controls.CheckBox ShowPinsCheckBox;
      internal System.Windows.Controls.Button ViewButton;

      internal System.Windows.Controls.TextBox DeviceIdTextBox;
      internal System.Windows.Controls.Label PartNameLabel;
      internal System.Windows.Controls.TextBox PartNameTextBox;
      internal System.Windows.Controls.Label PartNumLabel;
      internal System.Windows.Controls.TextBox PartNumTextBox;
      internal System.Windows.Controls.Label DescriptionLabel;
      internal System.Windows.Controls.Label SideInputsLabel;
      internal System.Windows.Controls.Label TopInputsLabel;
      internal System.Windows.Controls.TextBox SideInputsTextBox = null;
      internal System.Windows.Controls.TextBox TopInputsTextBox = null;
      internal System.Windows.Controls.CheckBox ShowPinNumbersCheckBox;

      #endregion Fields 

      #region Constructors 

      public DialogEditIC() {
         InitializeComponent();

         // creating a DialogEditIC object requires that this value be null first
         staticDlg_DialogEditIC = null;


         // This clears any canvas left over from an earlier View, so callers can only see a canvas
         // that this dialog session opened.
         globals.staticOpenedICCircuitDrawingCanvas = null;

      }

      #endregion Constructors 

      #region Methods 

      // Public Methods 

      public static void EditICDialog(TBasicObject _oldObj, ref TBasicObject _newObj) {
         TDigitalIC newObj = null;

         // create the dialogBox, storing in a static var that can be accessed from outside the OK button's code
         staticDlg_DialogEditIC = new DialogEditIC();
         // This cast throws InvalidCastException if _oldObj is not a TDigitalIC.
         staticDlg_DialogEditIC.oldIC = (TDigitalIC)_oldObj;
         staticDlg_DialogEditIC.Owner = globals.mainWindow;

         // set the initial data values
         staticDlg_DialogEditIC.DeviceIdTextBox.Text = staticDlg_DialogEditIC.oldIC.DeviceId.ToString();
         staticDlg_DialogEditIC.PartNameTextBox.Text = staticDlg_DialogEditIC.oldIC.PartName;
         staticDlg_DialogEditIC.PartNumTextBox.Text = staticDlg_DialogEditIC.oldIC.PartNum;

         staticDlg_DialogEditIC.SideInputsTextBox.Text = staticDlg_DialogEditIC.oldIC.NumOfSideInputs.ToString();
         staticDlg_DialogEditIC.TopInputsTextBox.Text = staticDlg_DialogEditIC.oldIC.NumOfTopInputs.ToString();

         staticDlg_DialogEditIC.ShowPinsCheckBox.IsChecked = staticDlg_DialogEditIC.oldIC.ShowPins;
         staticDlg_DialogEditIC.ShowPinNumbersCheckBox.IsChecked = staticDlg_DialogEditIC.oldIC.ShowPinNumbers;

         // no longer opened
         staticDlg_DialogEditIC.openedChildCanvas = null;
         // This is cleared again after construction so a stale canvas cannot be reported when the
         // dialog ends by OK or Cancel.
         globals.staticOpenedICCircuitDrawingCanvas = null;

         // show it and wait for return
         bool? result = staticDlg_DialogEditIC.ShowDialog();

         // make a new Object
         if(result == true) {

            // make a new object using proper parts of _oldObj and read values from the Dialog
            newObj = new TDigitalIC(_oldObj.ObjectId, _oldObj.Anchor, _oldObj.LineWidth,
               _oldObj.ForegroundColor, _oldObj.BackgroundColor, _oldObj.ActualScale, _oldObj.RotationAngle,
               staticDlg_DialogEditIC.nameNew, staticDlg_DialogEditIC.deviceIdNew, staticDlg_DialogEditIC.oldIC.FontStoreRef,
                staticDlg_DialogEditIC.devicePartNumNew, staticDlg_DialogEditIC.NumOfSideInputsNew,
                staticDlg_DialogEditIC.NumOfTopInputsNew, staticDlg_DialogEditIC.ShowPinsNew, staticDlg_DialogEditIC.ShowPinNumbersNew,
                staticDlg_DialogEditIC.oldIC.ChildCircuitBasicObjects, staticDlg_DialogEditIC.oldIC.Adornments);

            // align newObj nodes with those of oldObj
            newObj.AlignNodeIdsToOldObj(staticDlg_DialogEditIC.oldIC);
            // An open tab of the IC's circuit now belongs to the new object.
            newObj.ChildCircuitDrawingCanvas = staticDlg_DialogEditIC.oldIC.ChildCircuitDrawingCanvas;
            if(newObj.ChildCircuitDrawingCanvas != null) newObj.ChildCircuitDrawingCanvas.ParentIC = newObj;

         } else {

            // Only viewButton_Click sets openedChildCanvas. After a plain Cancel it
            // stays null and the global stays null, so the caller can tell a View exit from a
            // Cancel.
            if(null != staticDlg_DialogEditIC.openedChildCanvas)
               globals.staticOpenedICCircuitDrawingCanvas = staticDlg_DialogEditIC.openedChildCanvas;

            // A null result means no edit, for both Cancel and View.
            newObj = null;
         }

         // return the new object to the calling method
         _newObj = newObj;
      }

      // the OK button
      private void okButton_Click(object sender, RoutedEventArgs e) {

         // handle missing text in the add boxes
         if(DeviceIdTextBox.Text.Length <= 0) deviceIdNew = 0;
         else if(!Definitions.deviceIdControlInfo.ConvertAndValidateIntInRange(ref deviceIdNew, DeviceIdTextBox.Text, staticDlg_DialogEditIC)) return;

         // The text boxes are copied as they stand, and an empty box gives "".
         this.nameNew = this.PartNameTextBox.Text;
         this.devicePartNumNew = this.PartNumTextBox.Text;

         // One converter checks both counts against the range 0 to 250. Only parameterStr changes
         // between the two checks, so a validation message names the right field. If either check
         // fails, the handler returns and the dialog stays open with no result set.
         TConvertIntControl TInside = new TConvertIntControl(0, 250,
            TConvertControlTest.CCTestBoth, Definitions.DIGITAL_IC_PINS_ON_SIDE_IN_REANGE, null, null);
         TInside.parameterStr = Definitions.DIGITAL_IC_PINS_ON_SIDE_INPUT_PARAMETER;

         if(!TInside.ConvertAndValidateIntInRange(ref NumOfSideInputsNew, SideInputsTextBox.Text, this)) 
            return;

         TInside.parameterStr = Definitions.DIGITAL_IC_PINS_ON_SIDE_OUTPUT_PARAMETER;

         if(!TInside.ConvertAndValidateIntInRange(ref NumOfTopInputsNew, TopInputsTextBox.Text, this)) return;

         // The IsChecked values are copied here because the fields are read after the window has
         // closed.
         staticDlg_DialogEditIC.ShowPinsNew = (bool)staticDlg_DialogEditIC.ShowPinsCheckBox.IsChecked;
         staticDlg_DialogEditIC.ShowPinNumbersNew = (bool)staticDlg_DialogEditIC.ShowPinNumbersCheckBox.IsChecked;
         // end read values from the Dialog

         staticDlg_DialogEditIC.DialogResult = true;

         staticDlg_DialogEditIC.Close();
      }

      // the Cancel button
      private void cancelButton_Click(object sender, RoutedEventArgs e) {
         staticDlg_DialogEditIC.DialogResult = false;

         staticDlg_DialogEditIC.Close();
      }

      private void helpButton_Click(object sender, RoutedEventArgs e) {
         Help.ShowHelp(null, Definitions.defaultHelpFileName, HelpNavigator.KeywordIndex, TR.h2748);
      }
      // Private Methods 

      // the viewButton_Click event to allow the user to see the internal circuitry of the IC
      private void viewButton_Click(object sender, RoutedEventArgs e) {
         // work our the object in question
         TDigitalIC digitalIC = staticDlg_DialogEditIC.oldIC;
         // The IC's child circuit objects.
         TBasicObjects mainDiagram_IC_ChildCircuit_basicObjects = digitalIC.ChildCircuitBasicObjects;

         // the (single) connection to the parent diagram (our main window uses tabs)
			DrawingCanvas parentCanvas = TTabSupport.Tab_SelectedDrawingCanvas;


         // This stays null until an existing tab is found or a new tab is made.
         DrawingCanvas childCanvas = null;

         // and see if we have an existing tab
		 CTTabItem tabItem = TTabSupport.Tab_FindTabItemForDrawingCanvas(digitalIC.ChildCircuitDrawingCanvas);



         // if needed, now make it
         string header;
         // When no open tab shows this IC's child canvas, a new tab is made and its canvas is
         // stored on the IC. A second View can then find and reuse that tab instead of opening
         // another one.
         if(tabItem == null) {
            // make the header text for the new tab page

			   header = DlgIc_Make_TabPageHeaderText_For_Window(parentCanvas, digitalIC, false);


				// and make the new page
				childCanvas =
				   TTabSupport.Tab_MakeNewTab(DrawingCanvas.TDrawingCanvasSource.ic,
				   null, null, header);



				// to be tidy:
				childCanvas.ParentDiagram = parentCanvas;
				// These back-references tie the child canvas to the diagram and the IC it was
				// opened from.
				childCanvas.ParentIC = digitalIC;

				// store this new page in the parent circuit's TDigitalIC
				digitalIC.ChildCircuitDrawingCanvas = childCanvas;
			} else {
            // exists, set it up 
            childCanvas = TTabSupport.Tab_GetDrawingCanvas(tabItem);
			}



         // Make a new copy of the IC's child circuit BasicObjects (to avoid a byReference assignment) and install it
         TBasicObjects basicObjects = new TBasicObjects();
         // A deep copy is installed so that the tab and the IC share no objects; the tab hands
         // its drawing back to the IC on each edit (ParentIC). The copy is made every time, so
         // reopening a tab replaces whatever that tab held with the IC's stored circuit.
         basicObjects.DeepDeepCopy(digitalIC.ChildCircuitBasicObjects);
         // A new IC, or one read from a file, holds no base object; the tab keeps its own.
         if(basicObjects.NumberOfObjects == 0 || basicObjects[0].ObjectType != TObjectTypeEnum.baseObject)
            basicObjects.AddAt(childCanvas.BaseObject, 0);
         childCanvas.BasicObjects = basicObjects;

         // remember the opened drawingCanvas
         staticDlg_DialogEditIC.openedChildCanvas = childCanvas;

         // now terminate this dialog
         staticDlg_DialogEditIC.DialogResult = false;
         // The dialog closes with false, so EditICDialog returns a null object and publishes the
         // opened canvas through globals.staticOpenedICCircuitDrawingCanvas.
         staticDlg_DialogEditIC.Close();
      }

      private void Window_Loaded(object sender, RoutedEventArgs e) {
      }
      
      /// <summary>
      /// This builds the header text for the child-circuit tab: the current tab's header, then a
      /// fixed resource suffix, then " " plus the type char and DeviceId only when DeviceId &gt; 0,
      /// then " " plus PartNum and " " plus PartName, each only when non-empty. With a DeviceId of
      /// 0 and empty part fields, the header is only the circuit title plus the suffix.
      /// </summary>
      private static string DlgIc_Make_TabPageHeaderText_For_Window(DrawingCanvas _Current_MainDiagram,
         TDigitalIC _Current_digitalIC, bool _sources_not_stores)
      {
	      // When there is no selected canvas, the title starts as null. String concatenation below
	      // treats null as empty.
	      string circuit_Title = _Current_MainDiagram == null ? 
		    null : TTabSupport.Tab_HeaderText(_Current_MainDiagram);

	      // -- circuit Title

	      if(!_sources_not_stores) {
		      // When _sources_not_stores is false, every occurrence of one resource string is
		      // removed from the parent title before the suffix is added.
		      circuit_Title = ctstr.strReplace(circuit_Title,
			      TR.h3689, "");
	      }



	      string dg_title = circuit_Title + TR.h3693;
	      if(_Current_digitalIC.DeviceId > 0)
	         dg_title = dg_title + " " + _Current_digitalIC.ObjectTypeChar() + _Current_digitalIC.DeviceId;

	      // -- and others
	      string devicePartNum = _Current_digitalIC.PartNum;
	      if(devicePartNum.Length > 0)
		      dg_title += " " + devicePartNum;

	      string devicePartName = _Current_digitalIC.PartName;
	      if(devicePartName.Length > 0)
		      dg_title += " " + devicePartName;

	      // store
      return dg_title;
      }
      # region Windows Form Designer generated code
      /// <summary>
      /// This guard makes InitializeComponent load the XAML only once per instance.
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
         System.Uri resourceLocater = new System.Uri(TR.h3730, System.UriKind.Relative);



         System.Windows.Application.LoadComponent(this, resourceLocater);
      }


      [System.Diagnostics.DebuggerNonUserCode()]
      [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
      void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
         // The connection ids follow the element order in the XAML. Adding or reordering named
         // elements there requires matching cases here.
         switch(connectionId) {
            case 1:
               ((DialogLib.DialogEditIC)(target)).Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);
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
               this.DeviceIdLabel = ((System.Windows.Controls.Label)(target));
               break;
            case 5:
               this.ShowPinsCheckBox = ((System.Windows.Controls.CheckBox)(target));
               break;
            case 6:
               this.OkButton = ((System.Windows.Controls.Button)(target));
               this.OkButton.Click += new System.Windows.RoutedEventHandler(this.okButton_Click);
               break;
         case 7:
            this.DeviceIdTextBox = ((System.Windows.Controls.TextBox)(target));
            break;
         case 8:
            this.PartNameLabel = ((System.Windows.Controls.Label)(target));
            break;
         case 9:
            this.PartNameTextBox = ((System.Windows.Controls.TextBox)(target));
            break;
         case 10:
            this.PartNumLabel = ((System.Windows.Controls.Label)(target));
            break;
         case 11:
            this.PartNumTextBox = ((System.Windows.Controls.TextBox)(target));
            break;
         case 12:
            this.DescriptionLabel = ((System.Windows.Controls.Label)(target));
            break;
         case 13:
            this.SideInputsLabel = ((System.Windows.Controls.Label)(target));
            break;
         case 14:
            this.TopInputsLabel = ((System.Windows.Controls.Label)(target));
            break;
         case 15:
            this.SideInputsTextBox = ((System.Windows.Controls.TextBox)(target));
            break;
         case 16:
            this.TopInputsTextBox = ((System.Windows.Controls.TextBox)(target));
            break;
         case 17:
            this.ShowPinNumbersCheckBox = ((System.Windows.Controls.CheckBox)(target));
            break;
         case 18:
            this.ViewButton = ((System.Windows.Controls.Button)(target));
            this.ViewButton.Click += new System.Windows.RoutedEventHandler(this.viewButton_Click);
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
