using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using Utilities;

namespace DrawToolsLib
{
    public class globals
    {
        public delegate void CloseToolboxDelegateProcedure(ToolType tt);

        public delegate DrawingCanvas MainWindow_MakeTabFromDrawingCanvasDelegateProcedure(DrawingCanvas _dc, DrawingCanvas.TDrawingCanvasSource _source);

        public delegate DrawingCanvas Tab_FindTabItemDrawingCanvasDelegateProcedure(string _filename);

        public delegate void CommandHandlerDelegateProcedure(object sender, ExecutedRoutedEventArgs args);

        /// <summary>
        /// Process-wide state shared by every drawing canvas; nothing here is per-document.
        /// </summary>
        public static Window mainWindow;
        public static CTTabControl mainWindowTabControl;
        public static string mainWindowAppTitle;
        public static string mainWindowUntitled;
        public static int currentInputFileVersion = 0;
        public static TDrawToolState globalDrawToolState;
        public static TGlobalMoveData globalMoveData;
        public static DrawingCanvas staticOpenedICCircuitDrawingCanvas = null;
        public static StatusBar mainWindowStatusBar;
        public static TextBox mainWindowStatusBarTextBox;
        public static System.Windows.Controls.PrintDialog printDlg = new System.Windows.Controls.PrintDialog();
        public static TBasicObject globalPostAnalyseGoalSeekerObject = null;
        /// <summary>
        /// These delegates start null and are filled in by the main window; calling one before then
        /// throws NullReferenceException.
        /// </summary>
        public static CloseToolboxDelegateProcedure CloseToolbox = null;
        public static Tab_FindTabItemDrawingCanvasDelegateProcedure Tab_FindTabItemDrawingCanvas = null;
        public static MainWindow_MakeTabFromDrawingCanvasDelegateProcedure MainWindow_MakeTabFromDrawingCanvas = null;
        public static CommandHandlerDelegateProcedure AnalyzeCommandDelegateProcedure = null;
        public static TCutPasteInfo cutPasteBuffer = new TCutPasteInfo();
        /// <summary>
        /// Appended to meter readings shown as RMS values.
        /// </summary>
        public const string sRmsSuffix = " rms";
        /// <summary>
        /// Marks the imaginary part of a meter's real/imaginary reading (voltage, current and
        /// impedance, power).
        /// </summary>
        public const string ConvertIndicator = "j";
        public const string JIndicator = "j";
        public const string PowerIndicator = "j";

        /// <summary>
        /// Throws if the status bar text box has not been assigned yet, so call this only after the
        /// main window has set it.
        /// </summary>
        public static void SetStatusBarText(string str)
        {
            mainWindowStatusBarTextBox.Text = str;
        }

        /// <summary>
        /// Thin wrappers over GlobalObjectInfo, with the same index rules on the enum value.
        /// </summary>
        public static string ObjectTypeString(TObjectTypeEnum ot)
        {
            return GlobalObjectInfo.ObjectString(ot);
        }

        public static char ObjectTypeChar(TObjectTypeEnum ot)
        {
            return GlobalObjectInfo.ObjectChar(ot);
        }

        public static bool CanBeMetered(TObjectTypeEnum ot)
        {
            return GlobalObjectInfo.CanBeMetered(ot);
        }

        public static bool CanBeInCircuitGraph(TObjectTypeEnum ot)
        {
            return GlobalObjectInfo.CanBeInCircuitGraph(ot);
        }

        public static bool EvaluationPeriodHasExpired()
        {
            return false;
        }
    }
}
