namespace CircuitShop
{
  public partial class ToolboxSwitch
  {
    /// <summary>
    /// Construct only after MainWindow.staticMainWindow is set, or wiring fails on null.
    /// </summary>
    public ToolboxSwitch()
    {
      // Must run before wiring so the named buttons exist.
      InitializeComponent();
      WireupToolButtons();
    }

    private void WireupToolButtons()
    {
      var mainWindow = MainWindow.staticMainWindow;
      ToolButtonOne.PreviewMouseDown += mainWindow.ToolButton_PreviewMouseDown;
      ToolButtonTwo.PreviewMouseDown += mainWindow.ToolButton_PreviewMouseDown;
      ToolButtonThree.PreviewMouseDown += mainWindow.ToolButton_PreviewMouseDown;
      ToolButtonFour.PreviewMouseDown += mainWindow.ToolButton_PreviewMouseDown;
      ToolButtonFive.PreviewMouseDown += mainWindow.ToolButton_PreviewMouseDown;
      ToolButtonSix.PreviewMouseDown += mainWindow.ToolButton_PreviewMouseDown;
      ToolButtonSeven.PreviewMouseDown += mainWindow.ToolButton_PreviewMouseDown;
      ToolButtonEight.PreviewMouseDown += mainWindow.ToolButton_PreviewMouseDown;
      ToolButtonNine.PreviewMouseDown += mainWindow.ToolButton_PreviewMouseDown;
    }
  }
}
