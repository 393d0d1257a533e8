/*
 * Builds the terminal toolbox and subscribes seven of its tool buttons to the main window's shared
 * PreviewMouseDown handler, so presses on any of them are handled in one place.
 */
namespace CircuitShop
{
  public partial class ToolboxTerminal
  {
    public ToolboxTerminal()
    {
      InitializeComponent();
      WireupToolButtons();
    }

    private void WireupToolButtons()
    {
      // Read from the static at construction time, so it must be set before this control is
      // created.
      var mainWindow = MainWindow.staticMainWindow;
      // Preview events tunnel, so the handler sees the press before the button's own handling.
      ToolButtonOne.PreviewMouseDown += mainWindow.ToolButton_PreviewMouseDown;
      ToolButtonFour.PreviewMouseDown += mainWindow.ToolButton_PreviewMouseDown;
      ToolButtonThree.PreviewMouseDown += mainWindow.ToolButton_PreviewMouseDown;
      ToolButtonFive.PreviewMouseDown += mainWindow.ToolButton_PreviewMouseDown;
      ToolButtonSix.PreviewMouseDown += mainWindow.ToolButton_PreviewMouseDown;
      ToolButtonSeven.PreviewMouseDown += mainWindow.ToolButton_PreviewMouseDown;
      ToolButtonEight.PreviewMouseDown += mainWindow.ToolButton_PreviewMouseDown;
    }
  }
}
