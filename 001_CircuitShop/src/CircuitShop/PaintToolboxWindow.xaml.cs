using System.Windows;
using System.Windows.Input;

namespace CircuitShop
{
    /// <summary>
    /// The paint palette: one button per tool, its Tag naming the tool. Construct only after
    /// MainWindow.staticMainWindow is set.
    /// </summary>
    public partial class PaintToolboxWindow : Window
    {
        public PaintToolboxWindow()
        {
            InitializeComponent();
            foreach (UIElement toolButton in ToolPanel.Children)
                toolButton.PreviewMouseDown += new MouseButtonEventHandler(MainWindow.staticMainWindow.ToolButton_PreviewMouseDown);
        }
    }
}
