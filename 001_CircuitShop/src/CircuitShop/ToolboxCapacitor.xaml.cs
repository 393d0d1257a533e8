using System.Windows;
using System.Windows.Input;

namespace CircuitShop
{
    public partial class ToolboxCapacitor : Window
    {
        public ToolboxCapacitor()
        {
            InitializeComponent();
            HookToolButtons();
        }

        private void HookToolButtons()
        {
            // MainWindow.staticMainWindow must already be set, or hooking the handler fails while
            // this toolbox is being constructed.
            MainWindow mainWindow = MainWindow.staticMainWindow;
            FirstToolButton.PreviewMouseDown += new MouseButtonEventHandler(mainWindow.ToolButton_PreviewMouseDown);
            SecondToolButton.PreviewMouseDown += new MouseButtonEventHandler(mainWindow.ToolButton_PreviewMouseDown);
        }
    }
}
