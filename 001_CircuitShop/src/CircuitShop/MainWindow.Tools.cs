using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using DialogLib;
using DrawToolsLib;
using Utilities;

namespace CircuitShop
{
    /// <summary>
    /// The Tools menu, printing and bitmap output, and the digital and paint palettes. Every
    /// command acts on the selected document.
    /// </summary>
    public partial class MainWindow
    {
        public DigitalToolboxWindow digitalToolboxWindow;
        public PaintToolboxWindow paintToolboxWindow;

        /// <summary>
        /// Only one document simulates at a time: the root document whose clock state is not
        /// stopped. The timer fires at each of its clock transitions.
        /// </summary>
        private DrawingCanvas simulationCanvas;
        private DispatcherTimer simulationTimer;

        private void BindToolsCommands()
        {
            simulationTimer = new DispatcherTimer();
            simulationTimer.Tick += SimulationTimer_Tick;

            MainWindow.BindCommand(this, CustomCommands.ToolPointer, (s, e) => SelectedCanvas.Tool = ToolType.Pointer, DocumentOpen_CanExecute);
            MainWindow.BindCommand(this, CustomCommands.ToolConnector, (s, e) => SelectedCanvas.Tool = ToolType.Connector, DocumentOpen_CanExecute);
            MainWindow.BindCommand(this, CustomCommands.ToolWire, (s, e) => SelectedCanvas.Tool = ToolType.Wire, DocumentOpen_CanExecute);
            MainWindow.BindCommand(this, CustomCommands.ToolAnalyze, (s, e) => CircuitAnalysis.AnalyzeCommand(SelectedCanvas), Analyze_CanExecute);
            MainWindow.BindCommand(this, CustomCommands.ToolAnalysisLogOn, (s, e) => SelectedCanvas.AnalysisLogEnabled = true, AnalysisLog_CanExecute);
            MainWindow.BindCommand(this, CustomCommands.ToolAnalysisLogOff, (s, e) => SelectedCanvas.AnalysisLogEnabled = false, AnalysisLog_CanExecute);

            MainWindow.BindCommand(this, CustomCommands.ToolDigitalAnalysisOn, (s, e) => GotoSimulationState(TClockControlData.TOperationState.paused), DigitalSimulation_CanExecute);
            MainWindow.BindCommand(this, CustomCommands.ToolDigitalAnalysisOff, (s, e) => GotoSimulationState(TClockControlData.TOperationState.stopped), DigitalSimulation_CanExecute);
            MainWindow.BindCommand(this, CustomCommands.ToolDigitalStart, (s, e) => GotoSimulationState(TClockControlData.TOperationState.running), DigitalSimulation_CanExecute);
            MainWindow.BindCommand(this, CustomCommands.ToolDigitalPause, (s, e) => GotoSimulationState(TClockControlData.TOperationState.paused), DigitalSimulation_CanExecute);
            MainWindow.BindCommand(this, CustomCommands.ToolDigitalStop, (s, e) => GotoSimulationState(TClockControlData.TOperationState.stopped), DigitalSimulation_CanExecute);
            MainWindow.BindCommand(this, CustomCommands.ToolDigitalStep, (s, e) => SimulationStep(), DigitalSimulation_CanExecute);

            MainWindow.BindCommand(this, CustomCommands.ToolEditDevice, (s, e) => EditSelectedObject(), SingleSelection_CanExecute);
            MainWindow.BindCommand(this, CustomCommands.ToolEditSymbol, (s, e) => EditSelectedObject(), SymbolSelection_CanExecute);
            MainWindow.BindCommand(this, CustomCommands.ToolCreateSymbol, ToolCreateSymbolCommandHandler, SelectionExists_CanExecute);
            MainWindow.BindCommand(this, CustomCommands.ToolDrawingGrid, ToolDrawingGridCommandHandler, DocumentOpen_CanExecute);
            MainWindow.BindCommand(this, CustomCommands.ToolFont, ToolFontCommandHandler, DocumentOpen_CanExecute);
            MainWindow.BindCommand(this, CustomCommands.ToolPenSize, ToolPenSizeCommandHandler, DocumentOpen_CanExecute);
            MainWindow.BindCommand(this, CustomCommands.ToolForegroundColor, ToolForegroundColorCommandHandler, DocumentOpen_CanExecute);
            MainWindow.BindCommand(this, CustomCommands.ToolBackgroundColor, ToolBackgroundColorCommandHandler, DocumentOpen_CanExecute);
            MainWindow.BindCommand(this, CustomCommands.ToolScale, ToolScaleCommandHandler, DocumentOpen_CanExecute);
            MainWindow.BindCommand(this, CustomCommands.ToolAngle, ToolAngleCommandHandler, SelectionExists_CanExecute);

            MainWindow.BindCommand(this, CustomCommands.FilePrint, FilePrintCommandHandler, DrawingExists_CanExecute);
            MainWindow.BindCommand(this, CustomCommands.FilePrinterSetup, (s, e) => globals.printDlg.ShowDialog(), null);
            MainWindow.BindCommand(this, CustomCommands.FilePrintPreview, FilePrintPreviewCommandHandler, DrawingExists_CanExecute);
            MainWindow.BindCommand(this, CustomCommands.FileOutputBMP, FileOutputBMPCommandHandler, DrawingExists_CanExecute);

            MainWindow.BindCommand(this, CustomCommands.ViewDigitalToolkit, DigitalToolboxCommandHandler, null);
            MainWindow.BindCommand(this, CustomCommands.DigitalToolbox, DigitalToolboxCommandHandler, null);
            MainWindow.BindCommand(this, CustomCommands.ViewPaintToolkit, PaintToolboxCommandHandler, null);
            MainWindow.BindCommand(this, CustomCommands.PaintToolbox, PaintToolboxCommandHandler, null);
        }

        #region Enabled states

        private void Analyze_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            DrawingCanvas dc = SelectedCanvas;
            e.CanExecute = dc != null && dc.CanAnalyze;
        }

        private void AnalysisLog_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            DrawingCanvas dc = SelectedCanvas;
            // Log On is enabled only while the log is off, and Log Off only while it is on. The
            // state must equal "this command is Off".
            e.CanExecute = dc != null && dc.AnalysisLogEnabled == (e.Command == CustomCommands.ToolAnalysisLogOff);
        }

        private void SingleSelection_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            DrawingCanvas dc = SelectedCanvas;
            e.CanExecute = dc != null && dc.NumberOfSelectedObjects == 1;
        }

        private void SymbolSelection_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            DrawingCanvas dc = SelectedCanvas;
            e.CanExecute = dc != null && dc.NumberOfSelectedObjects == 1 &&
                dc.BasicObjectsWithoutBaseObject.FirstSelectedObject() is TCustomSymbol;
        }

        private void DrawingExists_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            DrawingCanvas dc = SelectedCanvas;
            e.CanExecute = dc != null && dc.NumberOfNonBaseObjects > 0;
        }

        /// <summary>
        /// On and Start leave the stopped state, Off and Stop return to it, Pause holds a running
        /// simulation and Step advances a paused one.
        /// </summary>
        private void DigitalSimulation_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            DrawingCanvas dc = SelectedCanvas;
            // A simulated document whose tab was closed is stopped and forgotten.
            if (simulationCanvas != null && TTabSupport.Tab_FindTabItemForDrawingCanvas(simulationCanvas) == null)
                GotoSimulationState(TClockControlData.TOperationState.stopped);
            // This comes after the closed-tab check, so a simulation whose tab has closed is ended
            // even when no document is open.
            e.CanExecute = false;
            if (dc == null)
                return;
            DrawingCanvas root = dc.RootDocumentRecursive;
            TClockControlData.TOperationState state = root.ViewClockControlData.OperationState;
            bool stopped = state == TClockControlData.TOperationState.stopped;
            // A stopped document may start only while no other document simulates. A running or
            // paused document answers only if it is the one simulating, so one simulation can't be
            // driven from another tab.
            if (stopped ? simulationCanvas != null : root != simulationCanvas)
                return;
            if (e.Command == CustomCommands.ToolDigitalAnalysisOn)
                e.CanExecute = stopped;
            else if (e.Command == CustomCommands.ToolDigitalAnalysisOff || e.Command == CustomCommands.ToolDigitalStop)
                e.CanExecute = !stopped;
            else if (e.Command == CustomCommands.ToolDigitalStart)
                e.CanExecute = state != TClockControlData.TOperationState.running;
            else if (e.Command == CustomCommands.ToolDigitalPause)
                e.CanExecute = state == TClockControlData.TOperationState.running;
            else if (e.Command == CustomCommands.ToolDigitalStep)
                e.CanExecute = state == TClockControlData.TOperationState.paused;
        }

        #endregion

        #region Digital simulation

        /// <summary>
        /// Leaving the stopped state finds the clocks and sets time 0 (GotoNewState), opens the
        /// digital scopes' trace tabs and shows the circuit at time 0. Running starts the timer;
        /// any other state stops it.
        /// </summary>
        private void GotoSimulationState(TClockControlData.TOperationState newState)
        {
            // Once a simulation exists, every state change goes to that document, whatever tab is
            // selected. Otherwise the selected tab's root is used, so a tab must be open;
            // DigitalSimulation_CanExecute ensures this.
            DrawingCanvas dc = simulationCanvas != null ? simulationCanvas : SelectedCanvas.RootDocumentRecursive;
            TClockControlData clockControlData = dc.ViewClockControlData;
            bool wasStopped = clockControlData.OperationState == TClockControlData.TOperationState.stopped;
            clockControlData.GotoNewState(dc, newState);
            // The timer is halted before any branch, so pause and stop take effect at once. Only
            // StartSimulationTimer restarts it, and only while running.
            simulationTimer.Stop();
            if (clockControlData.OperationState == TClockControlData.TOperationState.stopped)
            {
                simulationCanvas = null;
                // Stopped both before and after the request means GotoNewState could not leave the
                // stopped state, which is reported as no clock found.
                if (wasStopped)
                    globals.SetStatusBarText("No digital clock found.");
                return;
            }
            if (wasStopped)
            {
                // Set before StartSimulationTimer below, which reads it.
                simulationCanvas = dc;
                dc.InitializeDigiScopes();
                TTabSupport.Tab_SetSelected(dc);
                CircuitAnalysis.AnalyzeCommand(dc);
            }
            // Analysis On goes to paused, so the timer stays off here and the circuit waits for
            // Step or Start.
            StartSimulationTimer();
        }

        private void StartSimulationTimer()
        {
            TClockControlData clockControlData = simulationCanvas.ViewClockControlData;
            if (clockControlData.OperationState != TClockControlData.TOperationState.running)
                return;
            // The delay is read again on every start, so each tick waits the time the clock data
            // gives for the coming step. It is never under 1 ms: 0 gives 1 ms, 250 gives 250 ms.
            simulationTimer.Interval = TimeSpan.FromMilliseconds(Math.Max(1, clockControlData.DeltaTimeInMs));
            simulationTimer.Start();
        }

        /// <summary>
        /// Advances the time to the next clock transition and runs the digital analysis there.
        /// </summary>
        private void SimulationStep()
        {
            TClockControlData clockControlData = simulationCanvas.ViewClockControlData;
            // Needs simulationCanvas set; reached only from Step (paused) or a timer tick.
            clockControlData.SetSimulationTime(clockControlData.NextTransitionTime);
            CircuitAnalysis.AnalyzeCommand(simulationCanvas);
        }

        private void SimulationTimer_Tick(object sender, EventArgs e)
        {
            // Stopped while the step runs, so a message box shown by the analysis does not let
            // further ticks in.
            simulationTimer.Stop();
            // The tab may have closed between ticks; the simulation is then stopped instead of
            // stepped.
            if (TTabSupport.Tab_FindTabItemForDrawingCanvas(simulationCanvas) == null)
            {
                GotoSimulationState(TClockControlData.TOperationState.stopped);
                return;
            }
            SimulationStep();
            // Restarts only if still running, so a pause or stop issued during the step leaves the
            // timer off.
            StartSimulationTimer();
        }

        #endregion

        #region Objects

        /// <summary>
        /// The selected object's own dialog, as a double-click opens it; a replacement is applied
        /// with undo.
        /// </summary>
        private void EditSelectedObject()
        {
            DrawingCanvas dc = SelectedCanvas;
            // Exactly one object is selected here (SingleSelection_CanExecute,
            // SymbolSelection_CanExecute).
            TBasicObject basicObject = dc.BasicObjectsWithoutBaseObject.FirstSelectedObject();
            TBasicObject newBasicObject = null;
            basicObject.InvokeUpdateDialog(dc, ref newBasicObject);
            // A null result means the dialog gave no replacement, and nothing changes.
            if (newBasicObject != null)
                dc.ModifyObject(basicObject, newBasicObject);
        }

        /// <summary>
        /// The selected objects become one custom symbol at the top left of their bounds, with the
        /// document's current line, colours, scale and font. Undo brings the objects back.
        /// </summary>
        public void ToolCreateSymbolCommandHandler(object sender, ExecutedRoutedEventArgs args)
        {
            DrawingCanvas dc = SelectedCanvas;
            TBaseObject baseObject = dc.BaseObject;
            TBasicObjects selectedObjects = new TBasicObjects();
            // selectedObjects is the list the command removes. The symbol gets two separate copies
            // of it, an original and a current set, each cleared of selection.
            selectedObjects.ShallowCopySelectedObjects(dc.BasicObjectsWithoutBaseObject);
            TBasicObjects originalSubObjects = new TBasicObjects();
            TBasicObjects currentSubObjects = new TBasicObjects();
            originalSubObjects.DeepDeepCopy(selectedObjects);
            currentSubObjects.DeepDeepCopy(selectedObjects);
            originalSubObjects.SetSelected(TSelected.notSelected);
            currentSubObjects.SetSelected(TSelected.notSelected);
            TCustomSymbol symbol = new TCustomSymbol(TBasicObjectId.AllocateObjectId(), selectedObjects.BoundingBoxOf().TopLeft,
                baseObject.LineWidth, baseObject.ForegroundColor, baseObject.BackgroundColor, baseObject.ActualScale,
                Definitions.defaultDeviceAngle, "", 0, 0.0, baseObject.CurrentFontStoreRef,
                globals.ObjectTypeChar(TObjectTypeEnum.customSymbolObject), originalSubObjects, currentSubObjects);
            TBasicObjects addObjects = new TBasicObjects();
            addObjects.Add(symbol);
            CommandAddAndRemoveMultiple command = new CommandAddAndRemoveMultiple(addObjects, selectedObjects);
            // The command is put in history and then carried out by Redo; nothing is added or
            // removed before that.
            dc.AddCommandToHistory(command);
            command.Redo(dc);
            dc.IncrementVersionNumber();
            // The symbol is left selected in place of the objects it replaces.
            dc.BasicObjects.FindObject(symbol.ObjectId).SelectedState = TSelected.isSelected;
        }

        public void ToolDrawingGridCommandHandler(object sender, ExecutedRoutedEventArgs args)
        {
            TBaseObject baseObject = SelectedCanvas.BaseObject;
            TGridInfo newGridInfo = null;
            // newGridInfo stays null when the dialog is cancelled, and the grid is then left
            // unchanged.
            DialogDrawingGrid.DrawingGridDialog(baseObject.GridInfo, ref newGridInfo);
            if (newGridInfo == null)
                return;
            baseObject.GridInfo = newGridInfo;
            baseObject.RefreshDrawing();
        }

        /// <summary>
        /// The document's text font; the canvas applies each changed part to the selection, and
        /// the whole font is applied to it again in case the document already had it.
        /// Sizes are kept in device-independent units, 4/3 of a point.
        /// </summary>
        public void ToolFontCommandHandler(object sender, ExecutedRoutedEventArgs args)
        {
            DrawingCanvas dc = SelectedCanvas;
            // Regular is 0, so the OR keeps only the flags that apply: bold italic gives Bold |
            // Italic.
            System.Drawing.FontStyle style = (dc.TextFontWeight == FontWeights.Bold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular) |
                (dc.TextFontStyle == FontStyles.Italic ? System.Drawing.FontStyle.Italic : System.Drawing.FontStyle.Regular);
            System.Windows.Forms.FontDialog fontDialog = new System.Windows.Forms.FontDialog();
            // Example: a TextFontSize of 16 opens the dialog at 12 pt.
            fontDialog.Font = new System.Drawing.Font(dc.TextFontFamilyName, (float)(dc.TextFontSize * 0.75), style);
            if (fontDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            System.Drawing.Font font = fontDialog.Font;
            dc.TextFontFamilyName = font.FontFamily.Name;
            // SizeInPoints is used because Size may be in another unit. 12 pt gives back 16.
            dc.TextFontSize = font.SizeInPoints / 0.75;
            dc.TextFontWeight = font.Bold ? FontWeights.Bold : FontWeights.Normal;
            dc.TextFontStyle = font.Italic ? FontStyles.Italic : FontStyles.Normal;
            HelperFunctions.ApplyFontStoreRef(dc, new TFontStoreReference(dc.BaseObject.CurrentFontStoreRef), true);
        }

        public void ToolPenSizeCommandHandler(object sender, ExecutedRoutedEventArgs args)
        {
            DrawingCanvas dc = SelectedCanvas;
            double lineWidth = 0.0;
            // Checked with CCTestGELower against the bounds AskForNumber sets, both 0.0.
            if (AskForNumber(args, "Line width", dc.LineWidth, TConvertControlTest.CCTestGELower, ref lineWidth))
            {
                dc.LineWidth = lineWidth;
                HelperFunctions.ApplyLineWidth(dc, lineWidth, true);
            }
        }

        public void ToolScaleCommandHandler(object sender, ExecutedRoutedEventArgs args)
        {
            DrawingCanvas dc = SelectedCanvas;
            double scale = 0.0;
            // Checked with CCTestGTLower against the same 0.0 bounds.
            if (AskForNumber(args, "Scale", dc.ActualScale, TConvertControlTest.CCTestGTLower, ref scale))
                dc.ActualScale = scale;
        }

        /// <summary>
        /// Rotates each selected object about its anchor, as the pointer's rotation handle does,
        /// with undo.
        /// </summary>
        public void ToolAngleCommandHandler(object sender, ExecutedRoutedEventArgs args)
        {
            DrawingCanvas dc = SelectedCanvas;
            double angle = 0.0;
            if (!AskForNumber(args, "Rotation angle in degrees", 0.0, TConvertControlTest.CCTestNeither, ref angle))
                return;
            // Made before any rotation, so it holds the state that undo returns to.
            CommandChangeState command = new CommandChangeState(dc);
            foreach (TBasicObject basicObject in dc.BasicObjectsWithoutBaseObject)
            {
                if (basicObject.IsSelected)
                    basicObject.RotateAndScale(basicObject.Anchor, angle, basicObject.ActualScale, TRotateAdornments.enableRotateAdornments);
            }
            // Connection locations are updated once, after every object has turned and before the
            // new state is taken, so undo restores them too.
            TBasicObjects.UpdateConnectionLocations(dc.BasicObjects);
            command.NewState(dc);
            dc.AddCommandToHistory(command);
        }

        public void ToolForegroundColorCommandHandler(object sender, ExecutedRoutedEventArgs args)
        {
            DrawingCanvas dc = SelectedCanvas;
            Color color = dc.ForegroundColor;
            if (AskForColor(ref color))
            {
                dc.ForegroundColor = color;
                HelperFunctions.ApplyColor(dc, color, true);
            }
        }

        /// <summary>
        /// The background colour that new objects take from the document.
        /// </summary>
        public void ToolBackgroundColorCommandHandler(object sender, ExecutedRoutedEventArgs args)
        {
            TBaseObject baseObject = SelectedCanvas.BaseObject;
            Color color = baseObject.BackgroundColor;
            if (AskForColor(ref color))
                baseObject.BackgroundColor = color;
        }

        /// <summary>
        /// Asks for a number in an input box titled with the command's text; false when cancelled
        /// or invalid (the conversion reports why).
        /// </summary>
        private bool AskForNumber(ExecutedRoutedEventArgs args, string prompt, double currentValue, TConvertControlTest test, ref double value)
        {
            // Callers must be bound to a RoutedUICommand; the cast throws for any other command.
            string title = ((RoutedUICommand)args.Command).Text;
            string valueStr;
            TInputBox.ShowInputBox(this, prompt, title, currentValue.ToString(), out valueStr);
            // A null string is taken as cancel.
            if (valueStr == null)
                return false;
            // Both bounds are 0.0; the test decides which of them, if any, applies. A failed
            // conversion is reported to the user inside, so callers only check the result.
            TConvertDoubleControl convertControl = new TConvertDoubleControl(0.0, 0.0, test, TConvertControlScale.CCScaleDisabled, prompt, null, title);
            return convertControl.ConvertAndValidateDoubleInRange(ref value, valueStr, this);
        }

        private static bool AskForColor(ref Color color)
        {
            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            // All four channels are copied in each direction.
            colorDialog.Color = System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;
            System.Drawing.Color c = colorDialog.Color;
            color = Color.FromArgb(c.A, c.R, c.G, c.B);
            return true;
        }

        #endregion

        #region Printing and bitmap output

        /// <summary>
        /// The document drawn without selection marks, moved to the origin and shrunk, never
        /// enlarged, to fit the page. It is measured by its objects: the base object's grid spans
        /// the whole diagram, so it is clipped to them.
        /// </summary>
        private static DrawingGroup MakePageDrawing(DrawingCanvas dc, double pageWidth, double pageHeight)
        {
            DrawingGroup drawing = new DrawingGroup();
            using (DrawingContext context = drawing.Open())
                dc.Draw(context, false);
            Rect bounds = Rect.Empty;
            foreach (TBasicObject basicObject in dc.GraphicsList)
                if (basicObject.ObjectType != TObjectTypeEnum.baseObject)
                    bounds.Union(basicObject.ContentBounds);
            // With no objects, Rect.Empty has no usable size. A 1×1 box keeps the clip and scale
            // defined.
            if (bounds.IsEmpty)
                bounds = new Rect(0, 0, 1, 1);
            drawing.ClipGeometry = new RectangleGeometry(bounds);
            // Example: bounds 2000×500 on an 800×1000 page give min(0.4, 2) = 0.4. A 300×200
            // drawing stays at 1.
            double scale = Math.Min(1.0, Math.Min(pageWidth / bounds.Width, pageHeight / bounds.Height));
            DrawingGroup page = new DrawingGroup();
            // Scales, then shifts, so the top left of the bounds lands at the origin. With X = 100
            // and scale 0.5, 100 maps to 50 − 50 = 0.
            page.Transform = new MatrixTransform(scale, 0, 0, scale, -bounds.X * scale, -bounds.Y * scale);
            page.Children.Add(drawing);
            return page;
        }

        public void FilePrintCommandHandler(object sender, ExecutedRoutedEventArgs args)
        {
            DrawingCanvas dc = SelectedCanvas;
            PrintDialog printDlg = globals.printDlg;
            // ShowDialog returns bool?, so both null and false mean no print.
            if (printDlg.ShowDialog() != true)
                return;
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext context = visual.RenderOpen())
                context.DrawDrawing(MakePageDrawing(dc, printDlg.PrintableAreaWidth, printDlg.PrintableAreaHeight));
            // The tab's header text names the print job.
            printDlg.PrintVisual(visual, TTabSupport.Tab_HeaderText(dc));
        }

        /// <summary>
        /// A window showing the printable area of the page with the drawing as it will print.
        /// </summary>
        public void FilePrintPreviewCommandHandler(object sender, ExecutedRoutedEventArgs args)
        {
            PrintDialog printDlg = globals.printDlg;
            Image image = new Image();
            // Uses the dialog's current page settings without showing it, the same sizes FilePrint
            // uses.
            image.Source = new DrawingImage(MakePageDrawing(SelectedCanvas, printDlg.PrintableAreaWidth, printDlg.PrintableAreaHeight));
            // Not stretched, so the preview shows the drawing at the scale it prints at.
            image.Stretch = Stretch.None;
            image.HorizontalAlignment = HorizontalAlignment.Left;
            image.VerticalAlignment = VerticalAlignment.Top;
            Border page = new Border();
            page.Width = printDlg.PrintableAreaWidth;
            page.Height = printDlg.PrintableAreaHeight;
            page.Margin = new Thickness(10);
            page.Background = Brushes.White;
            page.Child = image;
            ScrollViewer scrollViewer = new ScrollViewer();
            scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            scrollViewer.Background = Brushes.Gray;
            scrollViewer.Content = page;
            Window preview = new Window();
            preview.Title = CustomCommands.FilePrintPreview.Text;
            preview.Owner = this;
            preview.Content = scrollViewer;
            preview.Show();
        }

        /// <summary>
        /// Saves the drawing, at full size on white, as a .bmp file.
        /// </summary>
        public void FileOutputBMPCommandHandler(object sender, ExecutedRoutedEventArgs args)
        {
            DrawingCanvas dc = SelectedCanvas;
            Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
            saveFileDialog.Filter = "Bitmap files (*.bmp)|*.bmp";
            saveFileDialog.DefaultExt = ".bmp";
            saveFileDialog.FileName = Path.GetFileNameWithoutExtension(dc.fileName);
            if (saveFileDialog.ShowDialog(this) != true)
                return;
            // An unbounded page gives scale 1: full size, moved to the origin.
            DrawingGroup drawing = MakePageDrawing(dc, double.MaxValue, double.MaxValue);
            Rect bounds = drawing.Bounds;
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext context = visual.RenderOpen())
            {
                // Drawn first so areas with no content come out white, not transparent.
                context.DrawRectangle(Brushes.White, null, bounds);
                context.DrawDrawing(drawing);
            }
            // The size comes from Right and Bottom, not Width, so the image reaches from the
            // origin. A Right of 640.3 gives 641 pixels. At 96 dpi one pixel is one
            // device-independent unit.
            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)Math.Ceiling(bounds.Right), (int)Math.Ceiling(bounds.Bottom), 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            BmpBitmapEncoder encoder = new BmpBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            try
            {
                using (FileStream stream = File.Create(saveFileDialog.FileName))
                    encoder.Save(stream);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                MessageBox.Show(this, ex.Message, saveFileDialog.FileName, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        #endregion

        #region Palettes

        /// <summary>
        /// Opens the digital palette if it is not shown and closes it otherwise. The field is
        /// cleared on every close, the palette's own close box included, so the next command opens
        /// a fresh palette.
        /// </summary>
        public void DigitalToolboxCommandHandler(object sender, ExecutedRoutedEventArgs args)
        {
            if (digitalToolboxWindow != null)
            {
                digitalToolboxWindow.Close();
                return;
            }
            digitalToolboxWindow = new DigitalToolboxWindow();
            digitalToolboxWindow.Owner = this;
            digitalToolboxWindow.Closed += (s, e) => digitalToolboxWindow = null;
            digitalToolboxWindow.Show();
        }

        /// <summary>
        /// Same toggle for the paint palette.
        /// </summary>
        public void PaintToolboxCommandHandler(object sender, ExecutedRoutedEventArgs args)
        {
            if (paintToolboxWindow != null)
            {
                paintToolboxWindow.Close();
                return;
            }
            paintToolboxWindow = new PaintToolboxWindow();
            paintToolboxWindow.Owner = this;
            paintToolboxWindow.Closed += (s, e) => paintToolboxWindow = null;
            paintToolboxWindow.Show();
        }

        #endregion
    }
}
