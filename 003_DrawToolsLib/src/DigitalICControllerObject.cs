/*
 * Places a new digital IC on the drawing canvas. The constructor loads the single cursor from a
 * static resource stream, and OnMouseMove shows it. OnMouseDown builds a TDigitalIC at the
 * grid-adjusted click point with the fixed values below and adds it through
 * ToolObject.AddNewObject.
 */
using System.Windows;
using System.Windows.Input;
using System.IO;
using Utilities;
using DrawToolsLib.Properties;

namespace DrawToolsLib {
  /// <summary>
  /// DigitalICControllerObject interfaces the TToolObject to the TDigitalICObject.
  /// </summary>
  //************************************************************************************
  class DigitalICControllerObject : ToolObject {
    //
    //Tool cursors
    //
    static MemoryStream[] ICCursor = {
          new MemoryStream(Resources.IC)
    };

    //=======
    //Methods
    //=======
    public DigitalICControllerObject()
      : base() {
      // ToArray copies the shared stream, so the static stream's position is left as it was for
      // later instances.
      MemoryStream ms = new MemoryStream(ICCursor[0].ToArray());
      ToolCursor = new Cursor(ms);
      ms.Close();
    }
    //
    public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
      // Unlike the other device tools, no outline is looked up here, and the constructor below
      // takes no outline argument.
      TBaseObject bo = drawingCanvas.BaseObject;
      Point anchor = e.GetPosition(drawingCanvas);
      geom.SetToGrid(ref anchor, bo.GridInfo.XGridSize, bo.GridInfo.YGridSize);

      TDigitalIC IC = new TDigitalIC(
           TBasicObjectId.AllocateObjectId(),
           anchor,
           bo.LineWidth,
           bo.ForegroundColor,
           bo.BackgroundColor,
           bo.ActualScale,
           Definitions.defaultDeviceAngle,
           "",
           0,
           bo.CurrentFontStoreRef,
           "",      // netListText
           8,       // numOfPins
           0,       // rowLocIndex
           false,   // horzPinsOrientation 
           false,   // flipConnectionNumbers
           null,    // resistanceReferenceTable
           null     // resistanceTable
           );

      ToolObject.AddNewObject(drawingCanvas, IC);
    }
    //
    public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
      drawingCanvas.Cursor = ToolCursor;
    }
  }
}
