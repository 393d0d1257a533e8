/*
 * Builds the audio toolbox and sends its three tool buttons' mouse-down previews to the main
 * window's shared handler.
 */
namespace CircuitShop
{
  public partial class ToolboxAudio
  {
    public ToolboxAudio()
    {
      InitializeComponent();
      WireupToolButtons();
    }

    private void WireupToolButtons()
    {
      // The static must be assigned before any toolbox is constructed, or subscribing to its
      // handler fails.
      var mainWindow = MainWindow.staticMainWindow;
      ToolButtonOne.PreviewMouseDown += mainWindow.ToolButton_PreviewMouseDown;
      ToolButtonTwo.PreviewMouseDown += mainWindow.ToolButton_PreviewMouseDown;
      ToolButtonThree.PreviewMouseDown += mainWindow.ToolButton_PreviewMouseDown;
    }
  }
}
