using System.Windows;
using System.Windows.Input;

namespace CircuitShop
{
    public partial class ToolboxSource : Window
    {
        public ToolboxSource()
        {
            InitializeComponent();
            HookToolButtons();
        }

        private void HookToolButtons()
        {
            // All toolboxes share one handler on the main window. MainWindow.staticMainWindow must
            // be set before this window is constructed.
            MainWindow mainWindow = MainWindow.staticMainWindow;
            // The tunnelling Preview event reaches the handler before the ToggleButton marks the
            // mouse-down handled, so a bubbling MouseDown would not do.
            SourceToolButton1.PreviewMouseDown += new MouseButtonEventHandler(mainWindow.ToolButton_PreviewMouseDown);
            SourceToolButton3.PreviewMouseDown += new MouseButtonEventHandler(mainWindow.ToolButton_PreviewMouseDown);
            SourceToolButton4.PreviewMouseDown += new MouseButtonEventHandler(mainWindow.ToolButton_PreviewMouseDown);
            SourceToolButton5.PreviewMouseDown += new MouseButtonEventHandler(mainWindow.ToolButton_PreviewMouseDown);
            SourceToolButton6.PreviewMouseDown += new MouseButtonEventHandler(mainWindow.ToolButton_PreviewMouseDown);
            SourceToolButton7.PreviewMouseDown += new MouseButtonEventHandler(mainWindow.ToolButton_PreviewMouseDown);
            SourceToolButton8.PreviewMouseDown += new MouseButtonEventHandler(mainWindow.ToolButton_PreviewMouseDown);
        }
    }
}
