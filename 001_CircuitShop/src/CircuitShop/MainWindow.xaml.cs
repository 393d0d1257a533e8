using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DialogLib;
using DrawToolsLib;
using LicenseMessages;

namespace CircuitShop
{
    /// <summary>
    /// The application's main window: one tab per open document (tab, ScrollViewer, Grid,
    /// DrawingCanvas, as TTabSupport expects), the main menu and the status bar. It hands
    /// DrawToolsLib and DialogLib the globals and delegates they call back through.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Set first thing in the constructor; the toolbox windows read it when they are built.
        /// </summary>
        public static MainWindow staticMainWindow;

        public AnalogToolboxWindow analogToolboxWindow;
        public Window resistorToolboxWindow;
        public Window capacitorToolboxWindow;
        public Window inductorToolboxWindow;
        public Window sourceToolboxWindow;
        public Window diodeToolboxWindow;
        public Window transistorToolboxWindow;
        public Window miscellaneousToolboxWindow;
        public Window groundToolboxWindow;
        public Window terminalToolboxWindow;
        public Window switchToolboxWindow;
        public Window audioToolboxWindow;

        private Utilities.WindowStateManager windowStateManager;
        private Utilities.MruManager mruManager;

        public MainWindow()
        {
            // Toolboxes hook their buttons to this instance, so it is set before any is built.
            staticMainWindow = this;
            InitializeComponent();

            // Filled before any tab exists; DrawToolsLib and DialogLib call back through these.
            globals.mainWindow = this;
            globals.mainWindowTabControl = DocumentTabControl;
            globals.mainWindowAppTitle = AppStrings.ApplicationTitle;
            globals.mainWindowUntitled = AppStrings.Untitled;
            globals.mainWindowStatusBar = MainStatusBar;
            globals.mainWindowStatusBarTextBox = StatusBarTextBox;
            globals.CloseToolbox = CloseSubToolboxes;
            globals.MainWindow_MakeTabFromDrawingCanvas = MakeTabFromDrawingCanvas;
            globals.Tab_FindTabItemDrawingCanvas = TTabSupport.Tab_FindDrawingCanvasForHeaderText;
            globals.AnalyzeCommandDelegateProcedure = AnalyzeSelectedCanvas;
            // Filled before any document can open an edit dialog.
            InitializeDialogDelegateArray();

            DocumentTabControl.Init(Definitions.defaultFileNamePrefix);
            DocumentTabControl.SelectionChanged += DocumentTabControl_SelectionChanged;
            HelpProvider.Help.SetFilename(this, Definitions.defaultHelpFileName);
            Title = globals.mainWindowAppTitle;

            windowStateManager = new Utilities.WindowStateManager(SettingsManager.Current.MainWindowState, this);
            mruManager = new Utilities.MruManager(SettingsManager.Current.RecentFiles, RecentFilesMenuItem);
            // A recent file goes through OpenFile, so an already-open or unreadable file is
            // handled as with File > Open.
            mruManager.FileSelected += delegate(object sender, Utilities.MruFileOpenEventArgs e) { OpenFile(e.FileName); };

            BindCommand(this, CustomCommands.FileNew, FileNew_Executed, null);
            BindCommand(this, CustomCommands.FileOpen, FileOpen_Executed, null);
            BindCommand(this, CustomCommands.FileSave, FileSave_Executed, DocumentOpen_CanExecute);
            BindCommand(this, CustomCommands.FileSaveAs, FileSaveAs_Executed, DocumentOpen_CanExecute);
            BindCommand(this, CustomCommands.FileClose, FileClose_Executed, DocumentOpen_CanExecute);
            BindCommand(this, CustomCommands.FileExit, FileExit_Executed, null);
            BindCommand(this, CustomCommands.EditCut, EditCut_Executed, SelectionExists_CanExecute);
            BindCommand(this, CustomCommands.EditCopy, EditCopy_Executed, SelectionExists_CanExecute);
            BindCommand(this, CustomCommands.EditPaste, EditPaste_Executed, EditPaste_CanExecute);
            BindCommand(this, CustomCommands.EditAppend, EditAppend_Executed, SelectionExists_CanExecute);
            BindCommand(this, CustomCommands.EditSelectAll, EditSelectAll_Executed, EditSelectAll_CanExecute);
            BindCommand(this, CustomCommands.EditDelete, EditDelete_Executed, SelectionExists_CanExecute);
            BindCommand(this, CustomCommands.EditDeleteAll, EditDeleteAll_Executed, EditDeleteAll_CanExecute);
            BindCommand(this, CustomCommands.ViewAnalogToolkit, AnalogToolbox_Executed, null);
            BindCommand(this, CustomCommands.AnalogToolbox, AnalogToolbox_Executed, null);
            BindCommand(this, CustomCommands.WindowCloseAll, WindowCloseAll_Executed, DocumentOpen_CanExecute);
            BindCommand(this, CustomCommands.HelpContents, HelpContents_Executed, null);
            BindCommand(this, CustomCommands.HelpSearch, HelpSearch_Executed, null);
            BindCommand(this, CustomCommands.HelpAbout, HelpAbout_Executed, null);

            BindToolsCommands();
            BindLicenseCommands();
        }

        public static void BindCommand(UIElement target, RoutedUICommand cmd, ExecutedRoutedEventHandler exec, CanExecuteRoutedEventHandler canExec)
        {
            // A null canExec leaves the command always enabled while the binding has an Executed
            // handler.
            target.CommandBindings.Add(new CommandBinding(cmd, exec, canExec));
        }

        /// <summary>
        /// The selected document; null when no tab is open.
        /// </summary>
        private DrawingCanvas SelectedCanvas
        {
            get { return TTabSupport.Tab_SelectedDrawingCanvas; }
        }

        /// <summary>
        /// Every tool button carries its ToolType name in Tag.
        /// </summary>
        public void ToolButton_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement button = sender as FrameworkElement;
            DrawingCanvas dc = SelectedCanvas;
            ToolType tool;
            // A non-string Tag, a name that doesn't parse, or no open document leaves the tool
            // unchanged.
            if (button != null && dc != null && Enum.TryParse(button.Tag as string, out tool))
                dc.Tool = tool;
        }

        #region Joins for DrawToolsLib

        private void InitializeDialogDelegateArray()
        {
            Dialogs.DialogDelegateProcedure[] d = Dialogs.DialogDelegateArray;
            d[(int)Dialogs.TDialogEnum.EditLine] = DialogEditLine.EditGraphicsLineDialog;
            d[(int)Dialogs.TDialogEnum.EditText] = DialogEditText.EditGraphicsTextDialog;
            d[(int)Dialogs.TDialogEnum.EditDevice] = DialogEditDevice.EditDeviceDialog;
            d[(int)Dialogs.TDialogEnum.EditSource] = DialogEditSource.EditSourceDialog;
            d[(int)Dialogs.TDialogEnum.EditTransformer] = DialogEditTransformer.EditTransformerDialog;
            d[(int)Dialogs.TDialogEnum.EditTransistor] = DialogEditTransistor.EditTransistorDialog;
            d[(int)Dialogs.TDialogEnum.EditLamp] = DialogEditLamp.EditLampDialog;
            d[(int)Dialogs.TDialogEnum.EditMeter] = DialogEditMeter.EditMeterDialog;
            d[(int)Dialogs.TDialogEnum.EditAnalyzer] = DialogEditAnalyzer.EditAnalyzerDialog;
            d[(int)Dialogs.TDialogEnum.EditValueSlider] = DialogEditValueSlider.EditValueSliderDialog;
            d[(int)Dialogs.TDialogEnum.EditGoalSeeker] = DialogEditGoalSeeker.EditGoalSeekerDialog;
            d[(int)Dialogs.TDialogEnum.EditLogicGate] = DialogEditLogicGate.EditLogicGateDialog;
            d[(int)Dialogs.TDialogEnum.EditFlipFlop] = DialogEditFipFlop.EditFlipFlopDialog;
            d[(int)Dialogs.TDialogEnum.EditDigitalClock] = DialogEditDigitalClock.EditDigitalClockDialog;
            d[(int)Dialogs.TDialogEnum.EditIC] = DialogEditIC.EditICDialog;
            // Custom symbols reuse the device dialog.
            d[(int)Dialogs.TDialogEnum.EditCustomSymbol] = DialogEditDevice.EditDeviceDialog;
            d[(int)Dialogs.TDialogEnum.AboutCircuitShop] = DialogAboutCircuitShop.EditAboutCircuitShopDialog;
        }

        /// <summary>
        /// Makes a tab for the canvas (a new one when _dc is null) and selects it.
        /// </summary>
        private DrawingCanvas MakeTabFromDrawingCanvas(DrawingCanvas _dc, DrawingCanvas.TDrawingCanvasSource _source)
        {
            DrawingCanvas dc = _dc ?? new DrawingCanvas();
            dc.DrawingCanvasSource = _source;
            // Sized to the diagram, so the ScrollViewer scrolls over all of it.
            dc.Width = dc.DiagramWidth;
            dc.Height = dc.DiagramHeight;
            dc.Background = Brushes.White;
            // Handlers are added on every call; calling twice for one canvas adds them twice.
            dc.KeyDown += dc.Handle_KeyDown;
            dc.IsDirtyChanged += DrawingCanvas_IsDirtyChanged;
            Grid grid = new Grid();
            grid.Children.Add(dc);
            ScrollViewer scrollViewer = new ScrollViewer();
            scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            scrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            scrollViewer.Content = grid;
            Utilities.CTTabItem tabItem = new Utilities.CTTabItem();
            tabItem.Content = scrollViewer;
            tabItem.PreviewMouseLeftButtonDownHandler = TabHeader_PreviewMouseLeftButtonDown;
            DocumentTabControl.Items.Add(tabItem);
            // Selecting the tab raises SelectionChanged, which updates the title.
            DocumentTabControl.SelectedItem = tabItem;
            return dc;
        }

        /// <summary>
        /// Double-clicking a tab's header closes the tab.
        /// </summary>
        private void TabHeader_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Utilities.CTTabItem tabItem = Utilities.CTTabItem.TabItemForTextBlockObj(sender);
            if (e.ClickCount == 2 && tabItem != null)
                tabItem.CloseTab();
        }

        private void DrawingCanvas_IsDirtyChanged(object sender, RoutedEventArgs e)
        {
            // The title and header are those of the selected tab.
            DrawingCanvas dc = sender as DrawingCanvas;
            if (dc != null && dc == SelectedCanvas)
                TTabSupport.Tab_UpdateTitleAndTabItemHeaderText(dc.fileName, TTabSupport.Tab_SelectedHeaderText);
        }

        private void DocumentTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from selectors inside the tabs; only the tab control's
            // own changes update the title.
            if (e.OriginalSource == DocumentTabControl)
                TTabSupport.Tab_UpdateTitleAndTabItemHeaderText(TTabSupport.Tab_SelectedFileName, TTabSupport.Tab_SelectedHeaderText);
        }

        /// <summary>
        /// Called on every tool change: closes the open sub-palette.
        /// </summary>
        private void CloseSubToolboxes(ToolType tt)
        {
            // The analog palette itself is not in this list and stays open.
            Window[] subToolboxes = { resistorToolboxWindow, capacitorToolboxWindow, inductorToolboxWindow, sourceToolboxWindow,
                diodeToolboxWindow, transistorToolboxWindow, miscellaneousToolboxWindow, groundToolboxWindow,
                terminalToolboxWindow, switchToolboxWindow, audioToolboxWindow };
            // Each sub-palette clears its own field when it closes (AnalogToolboxWindow).
            foreach (Window window in subToolboxes)
                if (window != null)
                    window.Close();
        }

        private void AnalyzeSelectedCanvas(object sender, ExecutedRoutedEventArgs args)
        {
            DrawingCanvas dc = SelectedCanvas;
            if (dc != null)
                CircuitAnalysis.AnalyzeCommand(dc);
        }

        #endregion

        #region File

        private void DocumentOpen_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SelectedCanvas != null;
        }

        private void FileNew_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            TTabSupport.Tab_MakeNewTab(DrawingCanvas.TDrawingCanvasSource.file, null, DocumentTabControl.MakeNextHeaderStr(), null);
        }

        private void FileOpen_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            if (dialog.ShowDialog(this) == true)
                OpenFile(dialog.FileName);
        }

        private void OpenFile(string fileName)
        {
            // A file already open is selected, not opened twice.
            if (TTabSupport.Tab_FindTabItemForFilename(fileName) != null)
            {
                TTabSupport.Tab_SetSelected(fileName);
                return;
            }
            DrawingCanvas dc = new DrawingCanvas();
            try
            {
                // Loaded before any tab is made, so a failed load leaves no tab behind.
                dc.Load(fileName);
            }
            catch (DrawingCanvasException ex)
            {
                MessageBox.Show(this, ex.Message, globals.mainWindowAppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                // A recent file that cannot be opened leaves the list.
                mruManager.Delete(fileName);
                return;
            }
            // Set only after a successful load.
            dc.fileName = fileName;
            MakeTabFromDrawingCanvas(dc, DrawingCanvas.TDrawingCanvasSource.file);
            TTabSupport.Tab_UpdateTitleAndTabItemHeaderText(fileName, null);
            mruManager.Add(fileName);
        }

        private void FileSave_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DrawingCanvas dc = SelectedCanvas;
            // An untitled document, or one still carrying a default name, goes to Save As.
            if (String.IsNullOrEmpty(dc.fileName) || TTabSupport.Tab_IsDefaultFilename(dc.fileName))
                FileSaveAs_Executed(sender, e);
            else
                SaveCanvas(dc);
        }

        private void FileSaveAs_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            if (dialog.ShowDialog(this) != true)
                return;
            // The tab takes the new name before saving. A failed save leaves the name on the tab
            // but keeps it out of the recent list.
            TTabSupport.Tab_SetFilename(TTabSupport.Tab_SelectedTabItem, dialog.FileName);
            if (SaveCanvas(SelectedCanvas))
                mruManager.Add(dialog.FileName);
        }

        private bool SaveCanvas(DrawingCanvas dc)
        {
            try
            {
                dc.Save();
            }
            catch (DrawingCanvasException ex)
            {
                MessageBox.Show(this, ex.Message, globals.mainWindowAppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            return true;
        }

        private void FileClose_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            TTabSupport.Tab_RemoveTab(TTabSupport.Tab_SelectedTabItem);
        }

        private void FileExit_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Close();
        }

        #endregion

        #region Edit

        private void SelectionExists_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            DrawingCanvas dc = SelectedCanvas;
            e.CanExecute = dc != null && dc.CanDelete;
        }

        private void EditPaste_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The cut-paste buffer is shared, so objects cut in one tab can be pasted in any
            // other.
            e.CanExecute = SelectedCanvas != null && globals.cutPasteBuffer.NumberOfObjects > 0;
        }

        private void EditSelectAll_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            DrawingCanvas dc = SelectedCanvas;
            e.CanExecute = dc != null && dc.CanSelectAll;
        }

        private void EditDeleteAll_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            DrawingCanvas dc = SelectedCanvas;
            e.CanExecute = dc != null && dc.CanDeleteAll;
        }

        private void EditCut_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SelectedCanvas.CutSelectedObjects();
        }

        private void EditCopy_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SelectedCanvas.CopySelectedObjects();
        }

        /// <summary>
        /// Pastes at the upper left corner of the document's visible area.
        /// </summary>
        private void EditPaste_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ScrollViewer scrollViewer = TTabSupport.Tab_SelectedScrollViewer;
            // The canvas sits at the scroll content's origin, so the offsets are canvas
            // coordinates. An offset of (300, 120) pastes at (300, 120).
            SelectedCanvas.PasteObjects(new Point(scrollViewer.HorizontalOffset, scrollViewer.VerticalOffset));
        }

        private void EditAppend_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SelectedCanvas.CopyAndAppendSelectedObjects();
        }

        private void EditSelectAll_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SelectedCanvas.SelectAll();
        }

        private void EditDelete_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SelectedCanvas.DeleteSelectedObjects();
        }

        private void EditDeleteAll_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SelectedCanvas.DeleteAll();
        }

        #endregion

        #region View, Window, Help

        /// <summary>
        /// Opens the analog palette beside this window, or closes it when it is open.
        /// </summary>
        private void AnalogToolbox_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (analogToolboxWindow == null)
            {
                analogToolboxWindow = new AnalogToolboxWindow();
                // Placed 20 right of and 80 below the main window's top left.
                analogToolboxWindow.Left = Left + 20;
                analogToolboxWindow.Top = Top + 80;
                analogToolboxWindow.Owner = this;
                analogToolboxWindow.Closed += delegate { analogToolboxWindow = null; };
                analogToolboxWindow.Show();
            }
            else
                analogToolboxWindow.Close();
        }

        private void WindowCloseAll_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Removal shifts the remaining tabs down, so index 0 is taken each time until none
            // remain.
            while (DocumentTabControl.Items.Count > 0)
                TTabSupport.Tab_RemoveTab(0);
        }

        private void HelpContents_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            System.Windows.Forms.Help.ShowHelp(null, Definitions.defaultHelpFileName, System.Windows.Forms.HelpNavigator.TableOfContents);
        }

        private void HelpSearch_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // An empty search string opens the help's Find page.
            System.Windows.Forms.Help.ShowHelp(null, Definitions.defaultHelpFileName, System.Windows.Forms.HelpNavigator.Find, "");
        }

        private void HelpAbout_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            TBasicObject newObj = null;
            // The About box goes through the edit-dialog form with no canvas; its result object is
            // not used.
            DialogAboutCircuitShop.EditAboutCircuitShopDialog(null, ref newObj);
        }

        #endregion
    }
}
