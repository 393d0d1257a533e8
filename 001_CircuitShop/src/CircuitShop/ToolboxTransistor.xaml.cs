using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace CircuitShop
{
    public partial class ToolboxTransistor : Window
    {
        public ToolboxTransistor()
        {
            InitializeComponent();
            HookToolButtons();
        }

        private void HookToolButtons()
        {
            // The main window must already exist, since every button's handler is bound to that
            // instance.
            MainWindow mainWindow = MainWindow.staticMainWindow;
            // This list must match the XAML. A button declared there but missing here gets no
            // handler and never reaches the main window.
            ToggleButton[] buttons =
            {
                TransistorToolButton01, TransistorToolButton02, TransistorToolButton03, TransistorToolButton04,
                TransistorToolButton05, TransistorToolButton06, TransistorToolButton07, TransistorToolButton08,
                TransistorToolButton09, TransistorToolButton10, TransistorToolButton11, TransistorToolButton12,
                TransistorToolButton13, TransistorToolButton14, TransistorToolButton15, TransistorToolButton16,
                TransistorToolButton17, TransistorToolButton18, TransistorToolButton19, TransistorToolButton20,
                TransistorToolButton21, TransistorToolButton22, TransistorToolButton23, TransistorToolButton24,
                TransistorToolButton25, TransistorToolButton26, TransistorToolButton27, TransistorToolButton28,
                TransistorToolButton29, TransistorToolButton30, TransistorToolButton31, TransistorToolButton32
            };
            foreach (ToggleButton button in buttons)
            {
                // The tunnelling Preview event fires before the ToggleButton handles the press.
                button.PreviewMouseDown += new MouseButtonEventHandler(mainWindow.ToolButton_PreviewMouseDown);
            }
        }
    }
}
