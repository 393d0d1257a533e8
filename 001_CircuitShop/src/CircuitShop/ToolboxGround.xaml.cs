namespace CircuitShop
{
  public partial class ToolboxGround
  {
    /// <summary>
    /// Construct only after MainWindow.staticMainWindow is set, or wiring fails on null.
    /// </summary>
    public ToolboxGround()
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
    }
  }
}
