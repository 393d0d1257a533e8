using System.Windows;
using System.Windows.Input;

namespace CircuitShop
{
    public partial class ToolboxDiode : Window
    {
        public ToolboxDiode()
        {
            InitializeComponent();
            HookToolButtons();
        }

        private void HookToolButtons()
        {
            // The main window must exist before this toolbox is built, because every button
            // forwards to its handler.
            MainWindow mainWindow = MainWindow.staticMainWindow;
            // PreviewMouseDown tunnels, so the handler sees the press before the ToggleButton
            // handles the mouse-down. The hook order is irrelevant.
            DiodeToolButton1.PreviewMouseDown += new MouseButtonEventHandler(mainWindow.ToolButton_PreviewMouseDown);
            DiodeToolButton3.PreviewMouseDown += new MouseButtonEventHandler(mainWindow.ToolButton_PreviewMouseDown);
            DiodeToolButton4.PreviewMouseDown += new MouseButtonEventHandler(mainWindow.ToolButton_PreviewMouseDown);
            DiodeToolButton5.PreviewMouseDown += new MouseButtonEventHandler(mainWindow.ToolButton_PreviewMouseDown);
            DiodeToolButton2.PreviewMouseDown += new MouseButtonEventHandler(mainWindow.ToolButton_PreviewMouseDown);
        }
    }
}
