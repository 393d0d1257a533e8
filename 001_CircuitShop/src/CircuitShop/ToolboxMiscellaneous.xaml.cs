/*
 * Sets up the miscellaneous toolbox, a window that AnalogToolboxWindow creates, positions and
 * owns. Its constructor hands each of its seven tool toggles to the main window's shared
 * PreviewMouseDown handler, so choosing a tool here goes through the same code as the analog
 * palette. MainWindow.staticMainWindow must be set before this window is built.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Microsoft.Win32;

namespace CircuitShop
    {
/// <summary>
/// Interaction logic for ToolboxMiscellaneous.xaml
/// </summary>
public partial class ToolboxMiscellaneous : Window
    {
    public ToolboxMiscellaneous()
        {
        InitializeComponent();

        MainWindow MW =  MainWindow.staticMainWindow;

        this.ToolToggle1.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle2.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle3.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle4.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle5.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle6.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle7.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        }
    }
}
