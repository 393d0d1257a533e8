/*
 * Builds one shared set of WPF routed UI commands for the application's menus, toolbars and
 * toolboxes. A static constructor creates every command once. It takes each command's display text
 * and name from the same entry of the pooled string table, and gives keyboard shortcuts to a few
 * of the file and edit commands. Read-only static properties then return those single instances,
 * so menu items, buttons and command bindings that use the same property share one command object.
 * The class only declares the commands; what happens when one runs is decided by the
 * CommandBinding handlers of the windows that bind them.
 */
using System.Windows.Input;
using LicenseMessages;

namespace CircuitShop
{   
    /// <summary>
    /// Has no instance state: every member is static, so an instance gives nothing beyond what the
    /// static properties already return.
    /// </summary>
    public class CustomCommands
    {
        /// <summary>
        /// Backing field for FileNew. Like every field in this list, it is assigned once in the
        /// static constructor and never written again, so its property returns the same command
        /// object on every call.
        /// </summary>
        private static RoutedUICommand _fileNew;
        private static RoutedUICommand _fileOpen;
        private static RoutedUICommand _fileSave;
        private static RoutedUICommand _fileSaveAs;
        private static RoutedUICommand _fileClose;
        private static RoutedUICommand _filePrint;
        private static RoutedUICommand _filePrintPreview;
        private static RoutedUICommand _filePrinterSetup;
        private static RoutedUICommand _fileOutputBMP;
        private static RoutedUICommand _fileExit;
        private static RoutedUICommand _fileUninstallKey;
        /// <summary>
        /// Edit commands. Cut, copy, paste, select all and delete get key gestures, while append
        /// and delete-all are built without any.
        /// </summary>
        private static RoutedUICommand _editCut;
        private static RoutedUICommand _editCopy;
        private static RoutedUICommand _editPaste;
        private static RoutedUICommand _editAppend;
        private static RoutedUICommand _editSelectAll;
        private static RoutedUICommand _editDelete;
        private static RoutedUICommand _editDeleteAll;
        /// <summary>
        /// From here to the end of the list, every command is created with a null gesture
        /// collection, so it can be reached only through a menu item, button or other control that
        /// binds it.
        /// </summary>
        private static RoutedUICommand _viewDigitalToolkit;
        private static RoutedUICommand _viewAnalogToolkit;
        private static RoutedUICommand _viewPaintToolkit;
        private static RoutedUICommand _toolAnalyze;
        private static RoutedUICommand _toolDigitalAnalysisOn;
        private static RoutedUICommand _toolDigitalAnalysisOff;
        private static RoutedUICommand _toolDigitalPause;
        private static RoutedUICommand _toolDigitalStart;
        private static RoutedUICommand _toolDigitalStep;
        private static RoutedUICommand _toolDigitalStop;
        private static RoutedUICommand _toolAnalysisLogOn;
        private static RoutedUICommand _toolAnalysisLogOff;
        private static RoutedUICommand _toolEditDevice;
        private static RoutedUICommand _toolDrawingGrid;
        private static RoutedUICommand _toolFont;
        private static RoutedUICommand _toolPenSize;
        private static RoutedUICommand _toolForegroundColor;
        private static RoutedUICommand _toolBackgroundColor;
        private static RoutedUICommand _toolScale;
        private static RoutedUICommand _toolAngle;
        private static RoutedUICommand _toolCreateSymbol;
        private static RoutedUICommand _toolEditSymbol;
        private static RoutedUICommand _windowCloseAll;
        private static RoutedUICommand _helpContents;
        private static RoutedUICommand _helpSearch;
        private static RoutedUICommand _helpAbout;
        private static RoutedUICommand _helpPurchasing;
        /// <summary>
        /// WPF tells commands of the same RoutedUICommand type apart only by object identity. A
        /// toolbox button and its CommandBinding must therefore refer to the same property, such as
        /// ResistorToolbox, for the handler to run.
        /// </summary>
        private static RoutedUICommand _toolPointer;
        private static RoutedUICommand _toolConnector;
        private static RoutedUICommand _toolWire;
        private static RoutedUICommand _paintToolbox;
        private static RoutedUICommand _analogToolbox;
        private static RoutedUICommand _resistorToolbox;
        private static RoutedUICommand _capacitorToolbox;
        private static RoutedUICommand _inductorToolbox;
        private static RoutedUICommand _sourceToolbox;
        private static RoutedUICommand _diodeToolbox;
        private static RoutedUICommand _transistorToolbox;
        private static RoutedUICommand _miscellaneousToolbox;
        private static RoutedUICommand _groundToolbox;
        private static RoutedUICommand _terminalToolbox;
        private static RoutedUICommand _switchToolbox;
        private static RoutedUICommand _audioToolbox;
        private static RoutedUICommand _digitalToolbox;
        // Create the commands

        static CustomCommands()
        {
            // Gesture collections are built for seven file commands and five edit commands only;
            // every other command passes null to its constructor and so has no keyboard shortcut.
            InputGestureCollection fileNewGestures = new InputGestureCollection();
            InputGestureCollection fileOpenGestures = new InputGestureCollection();
            InputGestureCollection fileSaveGestures = new InputGestureCollection();
            InputGestureCollection fileSaveAsGestures = new InputGestureCollection();
            InputGestureCollection filePrintGestures = new InputGestureCollection();
            InputGestureCollection fileExitGestures = new InputGestureCollection();
            InputGestureCollection fileUninstallKeyGestures = new InputGestureCollection();
            // Each collection holds a single KeyGesture, which pairs a key with modifier flags;
            // for example, Key.N with ModifierKeys.Control gives Ctrl+N.
            fileNewGestures.Add(new KeyGesture(Key.N, ModifierKeys.Control));
            fileOpenGestures.Add(new KeyGesture(Key.O, ModifierKeys.Control));
            fileSaveGestures.Add(new KeyGesture(Key.S, ModifierKeys.Control));
            // Save As uses the bare F12 key with ModifierKeys.None. KeyGesture accepts a function
            // key with no modifier, whereas a plain letter or digit with no modifier would be
            // rejected with NotSupportedException.
            fileSaveAsGestures.Add(new KeyGesture(Key.F12, ModifierKeys.None));
            filePrintGestures.Add(new KeyGesture(Key.P, ModifierKeys.Control));
            // Alt+F4 is attached to the exit command as its gesture, so a menu item bound to
            // FileExit displays that shortcut text.
            fileExitGestures.Add(new KeyGesture(Key.F4, ModifierKeys.Alt));
            // Modifier flags combine with a bitwise OR, so this gesture needs Ctrl and Shift held
            // together with U; Ctrl+U alone does not match it.
            fileUninstallKeyGestures.Add(new KeyGesture(Key.U, ModifierKeys.Control | ModifierKeys.Shift));
            InputGestureCollection editCutGestures = new InputGestureCollection();
            InputGestureCollection editCopyGestures = new InputGestureCollection();
            InputGestureCollection editPasteGestures = new InputGestureCollection();
            InputGestureCollection editSelectAllGestures = new InputGestureCollection();
            InputGestureCollection editDeleteGestures = new InputGestureCollection();
            editCutGestures.Add(new KeyGesture(Key.X, ModifierKeys.Control));
            editCopyGestures.Add(new KeyGesture(Key.C, ModifierKeys.Control));
            editPasteGestures.Add(new KeyGesture(Key.V, ModifierKeys.Control));
            editSelectAllGestures.Add(new KeyGesture(Key.A, ModifierKeys.Control));
            // Delete, like F12, is accepted without a modifier because it is not a character key,
            // so KeyGesture does not reject it.
            editDeleteGestures.Add(new KeyGesture(Key.Delete, ModifierKeys.None));
            // RoutedUICommand takes text, name, owner type and gestures in that order. Here the
            // text and name are both read from the same pooled-string index, so the label a menu
            // item shows and the command's Name are identical. If any lookup throws, the static
            // constructor fails, and every later use of CustomCommands raises
            // TypeInitializationException.
            _fileNew = new RoutedUICommand(StringTable.ReadPooledString(3166), StringTable.ReadPooledString(3166), typeof(CustomCommands), fileNewGestures);
            _fileOpen = new RoutedUICommand(StringTable.ReadPooledString(3181), StringTable.ReadPooledString(3181), typeof(CustomCommands), fileOpenGestures);
            _fileSave = new RoutedUICommand(StringTable.ReadPooledString(3198), StringTable.ReadPooledString(3198), typeof(CustomCommands), fileSaveGestures);
            _fileSaveAs = new RoutedUICommand(StringTable.ReadPooledString(3215), StringTable.ReadPooledString(3215), typeof(CustomCommands), fileSaveAsGestures);
            // Passing null for the gestures leaves FileClose with an empty InputGestures
            // collection, so it has no shortcut and no gesture text on a bound menu item.
            _fileClose = new RoutedUICommand(StringTable.ReadPooledString(3236), StringTable.ReadPooledString(3236), typeof(CustomCommands), null);
            _filePrint = new RoutedUICommand(StringTable.ReadPooledString(3255), StringTable.ReadPooledString(3255), typeof(CustomCommands), filePrintGestures);
            _filePrintPreview = new RoutedUICommand(StringTable.ReadPooledString(3274), StringTable.ReadPooledString(3274), typeof(CustomCommands), null);
            _filePrinterSetup = new RoutedUICommand(StringTable.ReadPooledString(3307), StringTable.ReadPooledString(3307), typeof(CustomCommands), null);
            _fileOutputBMP = new RoutedUICommand(StringTable.ReadPooledString(3340), StringTable.ReadPooledString(3340), typeof(CustomCommands), null);
            _fileExit = new RoutedUICommand(StringTable.ReadPooledString(3367), StringTable.ReadPooledString(3367), typeof(CustomCommands), fileExitGestures);
            // The uninstall-key command is the only one whose gesture needs two modifiers; its
            // text comes from the string table like the rest.
            _fileUninstallKey = new RoutedUICommand(StringTable.ReadPooledString(3384), StringTable.ReadPooledString(3384), typeof(CustomCommands), fileUninstallKeyGestures);
            _editCut = new RoutedUICommand(StringTable.ReadPooledString(3417), StringTable.ReadPooledString(3417), typeof(CustomCommands), editCutGestures);
            _editCopy = new RoutedUICommand(StringTable.ReadPooledString(3432), StringTable.ReadPooledString(3432), typeof(CustomCommands), editCopyGestures);
            _editPaste = new RoutedUICommand(StringTable.ReadPooledString(3449), StringTable.ReadPooledString(3449), typeof(CustomCommands), editPasteGestures);
            _editAppend = new RoutedUICommand(StringTable.ReadPooledString(3468), StringTable.ReadPooledString(3468), typeof(CustomCommands), null);
            _editSelectAll = new RoutedUICommand(StringTable.ReadPooledString(3489), StringTable.ReadPooledString(3489), typeof(CustomCommands), editSelectAllGestures);
            _editDelete = new RoutedUICommand(StringTable.ReadPooledString(3516), StringTable.ReadPooledString(3516), typeof(CustomCommands), editDeleteGestures);
            _editDeleteAll = new RoutedUICommand(StringTable.ReadPooledString(3537), StringTable.ReadPooledString(3537), typeof(CustomCommands), null);
            _viewDigitalToolkit = new RoutedUICommand(StringTable.ReadPooledString(3564), StringTable.ReadPooledString(3564), typeof(CustomCommands), null);
            _viewAnalogToolkit = new RoutedUICommand(StringTable.ReadPooledString(3601), StringTable.ReadPooledString(3601), typeof(CustomCommands), null);
            _viewPaintToolkit = new RoutedUICommand(StringTable.ReadPooledString(3636), StringTable.ReadPooledString(3636), typeof(CustomCommands), null);
            _toolAnalyze = new RoutedUICommand(StringTable.ReadPooledString(3669), StringTable.ReadPooledString(3669), typeof(CustomCommands), null);
            _toolDigitalAnalysisOn = new RoutedUICommand(StringTable.ReadPooledString(3692), StringTable.ReadPooledString(3692), typeof(CustomCommands), null);
            _toolDigitalAnalysisOff = new RoutedUICommand(StringTable.ReadPooledString(3735), StringTable.ReadPooledString(3735), typeof(CustomCommands), null);
            _toolDigitalPause = new RoutedUICommand(StringTable.ReadPooledString(3780), StringTable.ReadPooledString(3780), typeof(CustomCommands), null);
            _toolDigitalStart = new RoutedUICommand(StringTable.ReadPooledString(3813), StringTable.ReadPooledString(3813), typeof(CustomCommands), null);
            // Stop is created before Step, although the fields and properties list Step first.
            // Each assignment stands alone, so this order has no effect on what either property
            // returns.
            _toolDigitalStop = new RoutedUICommand(StringTable.ReadPooledString(3846), StringTable.ReadPooledString(3846), typeof(CustomCommands), null);
            _toolDigitalStep = new RoutedUICommand(StringTable.ReadPooledString(3877), StringTable.ReadPooledString(3877), typeof(CustomCommands), null);
            _toolAnalysisLogOn = new RoutedUICommand(StringTable.ReadPooledString(3908), StringTable.ReadPooledString(3908), typeof(CustomCommands), null);
            _toolAnalysisLogOff = new RoutedUICommand(StringTable.ReadPooledString(3943), StringTable.ReadPooledString(3943), typeof(CustomCommands), null);
            _toolEditDevice = new RoutedUICommand(StringTable.ReadPooledString(3980), StringTable.ReadPooledString(3980), typeof(CustomCommands), null);
            _toolDrawingGrid = new RoutedUICommand(StringTable.ReadPooledString(4009), StringTable.ReadPooledString(4009), typeof(CustomCommands), null);
            _toolFont = new RoutedUICommand(StringTable.ReadPooledString(4040), StringTable.ReadPooledString(4040), typeof(CustomCommands), null);
            _toolPenSize = new RoutedUICommand(StringTable.ReadPooledString(4057), StringTable.ReadPooledString(4057), typeof(CustomCommands), null);
            _toolForegroundColor = new RoutedUICommand(StringTable.ReadPooledString(4080), StringTable.ReadPooledString(4080), typeof(CustomCommands), null);
            _toolBackgroundColor = new RoutedUICommand(StringTable.ReadPooledString(4119), StringTable.ReadPooledString(4119), typeof(CustomCommands), null);
            _toolScale = new RoutedUICommand(StringTable.ReadPooledString(4158), StringTable.ReadPooledString(4158), typeof(CustomCommands), null);
            _toolAngle = new RoutedUICommand(StringTable.ReadPooledString(4177), StringTable.ReadPooledString(4177), typeof(CustomCommands), null);
            _toolCreateSymbol = new RoutedUICommand(StringTable.ReadPooledString(4196), StringTable.ReadPooledString(4196), typeof(CustomCommands), null);
            _toolEditSymbol = new RoutedUICommand(StringTable.ReadPooledString(4229), StringTable.ReadPooledString(4229), typeof(CustomCommands), null);
            _windowCloseAll = new RoutedUICommand(StringTable.ReadPooledString(4258), StringTable.ReadPooledString(4258), typeof(CustomCommands), null);
            _helpContents = new RoutedUICommand(StringTable.ReadPooledString(4287), StringTable.ReadPooledString(4287), typeof(CustomCommands), null);
            _helpSearch = new RoutedUICommand(StringTable.ReadPooledString(4312), StringTable.ReadPooledString(4312), typeof(CustomCommands), null);
            _helpAbout = new RoutedUICommand(StringTable.ReadPooledString(4333), StringTable.ReadPooledString(4333), typeof(CustomCommands), null);
            _helpPurchasing = new RoutedUICommand(StringTable.ReadPooledString(4352), StringTable.ReadPooledString(4352), typeof(CustomCommands), null);
            // Pointer, connector and wire have no shortcut, so a user can pick one of these tools
            // only through a control bound to the command.
            _toolPointer = new RoutedUICommand(StringTable.ReadPooledString(4381), StringTable.ReadPooledString(4381), typeof(CustomCommands), null);
            _toolConnector = new RoutedUICommand(StringTable.ReadPooledString(4404), StringTable.ReadPooledString(4404), typeof(CustomCommands), null);
            _toolWire = new RoutedUICommand(StringTable.ReadPooledString(4431), StringTable.ReadPooledString(4431), typeof(CustomCommands), null);
            // Each toolbox command is a separate instance. One shared handler can therefore tell
            // which toolbox was asked for by comparing the executed command with these properties.
            _paintToolbox = new RoutedUICommand(StringTable.ReadPooledString(4448), StringTable.ReadPooledString(4448), typeof(CustomCommands), null);
            _analogToolbox = new RoutedUICommand(StringTable.ReadPooledString(4473), StringTable.ReadPooledString(4473), typeof(CustomCommands), null);
            _resistorToolbox = new RoutedUICommand(StringTable.ReadPooledString(4500), StringTable.ReadPooledString(4500), typeof(CustomCommands), null);
            _capacitorToolbox = new RoutedUICommand(StringTable.ReadPooledString(4531), StringTable.ReadPooledString(4531), typeof(CustomCommands), null);
            _inductorToolbox = new RoutedUICommand(StringTable.ReadPooledString(4564), StringTable.ReadPooledString(4564), typeof(CustomCommands), null);
            _sourceToolbox = new RoutedUICommand(StringTable.ReadPooledString(4595), StringTable.ReadPooledString(4595), typeof(CustomCommands), null);
            _diodeToolbox = new RoutedUICommand(StringTable.ReadPooledString(4622), StringTable.ReadPooledString(4622), typeof(CustomCommands), null);
            _transistorToolbox = new RoutedUICommand(StringTable.ReadPooledString(4647), StringTable.ReadPooledString(4647), typeof(CustomCommands), null);
            _miscellaneousToolbox = new RoutedUICommand(StringTable.ReadPooledString(4682), StringTable.ReadPooledString(4682), typeof(CustomCommands), null);
            _groundToolbox = new RoutedUICommand(StringTable.ReadPooledString(4723), StringTable.ReadPooledString(4723), typeof(CustomCommands), null);
            _terminalToolbox = new RoutedUICommand(StringTable.ReadPooledString(4750), StringTable.ReadPooledString(4750), typeof(CustomCommands), null);
            _switchToolbox = new RoutedUICommand(StringTable.ReadPooledString(4781), StringTable.ReadPooledString(4781), typeof(CustomCommands), null);
            _audioToolbox = new RoutedUICommand(StringTable.ReadPooledString(4808), StringTable.ReadPooledString(4808), typeof(CustomCommands), null);
            // After this last assignment every backing field holds a command, so none of the
            // properties below returns null once the type has initialised.
            _digitalToolbox = new RoutedUICommand(StringTable.ReadPooledString(4833), StringTable.ReadPooledString(4833), typeof(CustomCommands), null); 
        }

        /// <summary>
        /// Like every property that follows, this one is read-only and returns the field set by the
        /// static constructor. The first access to any property runs that constructor, and it runs
        /// only once per application domain.
        /// </summary>
        public static RoutedUICommand FileNew
        {
            get { return _fileNew; }
        }

        public static RoutedUICommand FileOpen
        {
            get { return _fileOpen; }
        }

        /// <summary>
        /// Ctrl+S is attached to this command. A MenuItem whose Command is FileSave shows Ctrl+S as
        /// its gesture text and, if its Header is not set, the command's Text.
        /// </summary>
        public static RoutedUICommand FileSave
        {
            get { return _fileSave; }
        }

        public static RoutedUICommand FileSaveAs
        {
            get { return _fileSaveAs; }
        }

        public static RoutedUICommand FileClose
        {
            get { return _fileClose; }
        }

        public static RoutedUICommand FilePrint
        {
            get { return _filePrint; }
        }

        public static RoutedUICommand FilePrintPreview
        {
            get { return _filePrintPreview; }
        }

        public static RoutedUICommand FilePrinterSetup
        {
            get { return _filePrinterSetup; }
        }

        public static RoutedUICommand FileOutputBMP
        {
            get { return _fileOutputBMP; }
        }

        /// <summary>
        /// Alt+F4 reaches this command only where a CommandBinding for FileExit sits on the focused
        /// element or one of its ancestors; without such a binding the gesture does nothing here.
        /// </summary>
        public static RoutedUICommand FileExit
        {
            get { return _fileExit; }
        }

        /// <summary>
        /// Returns the command carrying the Ctrl+Shift+U gesture. Whatever happens on execution is
        /// decided entirely by the binding that handles it.
        /// </summary>
        public static RoutedUICommand FileUninstallKey
        {
            get { return _fileUninstallKey; }
        }

        public static RoutedUICommand EditCut
        {
            get { return _editCut; }
        }

        public static RoutedUICommand EditCopy
        {
            get { return _editCopy; }
        }

        public static RoutedUICommand EditPaste
        {
            get { return _editPaste; }
        }

        public static RoutedUICommand EditAppend
        {
            get { return _editAppend; }
        }

        public static RoutedUICommand EditSelectAll
        {
            get { return _editSelectAll; }
        }

        /// <summary>
        /// The plain Delete key is bound here. Any control that binds EditDelete receives that key
        /// as this command whenever its binding is in the focused element's route.
        /// </summary>
        public static RoutedUICommand EditDelete
        {
            get { return _editDelete; }
        }

        /// <summary>
        /// Delete-all has no gesture, unlike EditDelete, so it can only be invoked through a bound
        /// control.
        /// </summary>
        public static RoutedUICommand EditDeleteAll
        {
            get { return _editDeleteAll; }
        }

        public static RoutedUICommand ViewDigitalToolkit
        {
            get { return _viewDigitalToolkit; }
        }

        public static RoutedUICommand ViewAnalogToolkit
        {
            get { return _viewAnalogToolkit; }
        }

        public static RoutedUICommand ViewPaintToolkit
        {
            get { return _viewPaintToolkit; }
        }

        public static RoutedUICommand ToolAnalyze
        {
            get { return _toolAnalyze; }
        }

        public static RoutedUICommand ToolDigitalAnalysisOn
        {
            get { return _toolDigitalAnalysisOn; }
        }

        public static RoutedUICommand ToolDigitalAnalysisOff
        {
            get { return _toolDigitalAnalysisOff; }
        }

        /// <summary>
        /// Pause, Start, Step and Stop are four separate commands without shortcuts. Whether each
        /// one is enabled depends on the CanExecute handler of the binding that owns it.
        /// </summary>
        public static RoutedUICommand ToolDigitalPause
        {
            get { return _toolDigitalPause; }
        }

        public static RoutedUICommand ToolDigitalStart
        {
            get { return _toolDigitalStart; }
        }

        public static RoutedUICommand ToolDigitalStep
        {
            get { return _toolDigitalStep; }
        }

        public static RoutedUICommand ToolDigitalStop
        {
            get { return _toolDigitalStop; }
        }

        /// <summary>
        /// The log on and log off commands are two distinct objects rather than one toggle, so a
        /// window must bind both to handle both menu entries.
        /// </summary>
        public static RoutedUICommand ToolAnalysisLogOn
        {
            get { return _toolAnalysisLogOn; }
        }

        public static RoutedUICommand ToolAnalysisLogOff
        {
            get { return _toolAnalysisLogOff; }
        }

        public static RoutedUICommand ToolEditDevice
        {
            get { return _toolEditDevice; }
        }

        public static RoutedUICommand ToolDrawingGrid
        {
            get { return _toolDrawingGrid; }
        }

        public static RoutedUICommand ToolFont
        {
            get { return _toolFont; }
        }

        public static RoutedUICommand ToolPenSize
        {
            get { return _toolPenSize; }
        }

        public static RoutedUICommand ToolForegroundColor
        {
            get { return _toolForegroundColor; }
        }

        public static RoutedUICommand ToolBackgroundColor
        {
            get { return _toolBackgroundColor; }
        }

        public static RoutedUICommand ToolScale
        {
            get { return _toolScale; }
        }

        public static RoutedUICommand ToolAngle
        {
            get { return _toolAngle; }
        }

        public static RoutedUICommand ToolCreateSymbol
        {
            get { return _toolCreateSymbol; }
        }

        public static RoutedUICommand ToolEditSymbol
        {
            get { return _toolEditSymbol; }
        }

        /// <summary>
        /// Close-all is a custom command, separate from any built-in WPF window command, so only a
        /// binding to this property handles it.
        /// </summary>
        public static RoutedUICommand WindowCloseAll
        {
            get { return _windowCloseAll; }
        }

        public static RoutedUICommand HelpContents
        {
            get { return _helpContents; }
        }

        public static RoutedUICommand HelpSearch
        {
            get { return _helpSearch; }
        }

        public static RoutedUICommand HelpAbout
        {
            get { return _helpAbout; }
        }

        /// <summary>
        /// Carries no gesture; its menu text comes from the string table like every other command
        /// here.
        /// </summary>
        public static RoutedUICommand HelpPurchasing
        {
            get { return _helpPurchasing; }
        }

        /// <summary>
        /// Together with ToolConnector and ToolWire, this property is a tool-selection command
        /// returned as a shared instance, so checking which tool is active means comparing against
        /// these properties.
        /// </summary>
        public static RoutedUICommand ToolPointer
        {
            get { return _toolPointer; }
        }
        public static RoutedUICommand ToolConnector
        {
            get { return _toolConnector; }
        }
        public static RoutedUICommand ToolWire
        {
            get { return _toolWire; }
        }
        /// <summary>
        /// This is a different command object from ViewPaintToolkit, so a binding for one does not
        /// handle the other even though both concern painting.
        /// </summary>
        public static RoutedUICommand PaintToolbox
        {
            get { return _paintToolbox; }
        }

        public static RoutedUICommand AnalogToolbox
        {
            get { return _analogToolbox; }
        }

        public static RoutedUICommand ResistorToolbox
        {
            get { return _resistorToolbox; }
        }

        public static RoutedUICommand CapacitorToolbox
        {
            get { return _capacitorToolbox; }
        }
        public static RoutedUICommand InductorToolbox
        {
            get { return _inductorToolbox; }
        }
        public static RoutedUICommand SourceToolbox
        {
            get { return _sourceToolbox; }
        }
        public static RoutedUICommand DiodeToolbox
        {
            get { return _diodeToolbox; }
        }
        public static RoutedUICommand TransistorToolbox
        {
            get { return _transistorToolbox; }
        }
        public static RoutedUICommand MiscellaneousToolbox
        {
            get { return _miscellaneousToolbox; }
        }
        public static RoutedUICommand GroundToolbox
        {
            get { return _groundToolbox; }
        }
        public static RoutedUICommand TerminalToolbox
        {
            get { return _terminalToolbox; }
        }
        public static RoutedUICommand SwitchToolbox
        {
            get { return _switchToolbox; }
        }
        public static RoutedUICommand AudioToolbox
        {
            get { return _audioToolbox; }
        }
        /// <summary>
        /// This is the last toolbox command and is separate from ViewDigitalToolkit; like every
        /// command from ToolPointer onward, it has no keyboard shortcut.
        /// </summary>
        public static RoutedUICommand DigitalToolbox
        {
            get { return _digitalToolbox; }
        }
    }
}
