/*
 * Places a new digital display on the drawing canvas when this tool is active. The constructor
 * picks a tool cursor by display type from a static table of resource streams, and OnMouseMove
 * shows that cursor. OnMouseDown builds a TDigitalDisplay at the grid-adjusted click point, using
 * the canvas base object's drawing settings, and adds it through ToolObject.AddNewObject.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.IO;
using Utilities;
using DrawToolsLib.Properties;

namespace DrawToolsLib {
  /// <summary>
  /// DigitalDisplayControllerObject interfaces the TToolObject to the TDigitalDisplayObject.
  /// </summary>
  //************************************************************************************
  class DigitalDisplayControllerObject : ToolObject {
    //======
    //Fields
    //======
    private TDigitalDisplay.TDigitalDisplayType digitalDisplayToolType_;
    //
    //Tool cursors
    //
    static MemoryStream[] displayCursor = {
          new MemoryStream(Resources.digitalDisplayLamp),
          new MemoryStream(Resources.digitalDisplay7Seg)
    };

    //==========
    //Properties
    //==========
    private TDigitalDisplay.TDigitalDisplayType DigitalDisplayToolType {
      get { return digitalDisplayToolType_; }
      set { digitalDisplayToolType_ = value; }
    }
    //=======
    //Methods
    //=======
    public DigitalDisplayControllerObject(TDigitalDisplay.TDigitalDisplayType type1)
      : base() {
      DigitalDisplayToolType = type1;

      // ToArray copies the whole shared stream whatever its position, so the cursor reads a fresh
      // stream from its start and the static stream is left untouched. The enum value is used as
      // the index, so only 0 or 1 fit the two cursors.
      MemoryStream ms = new MemoryStream(displayCursor[(int)DigitalDisplayToolType].ToArray());
      ToolCursor = new Cursor(ms);
      // The cursor already holds the stream's data, so this copy of the shared stream is closed here.
      ms.Close();
    }
    //
    public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
      // The display type comes from the canvas's current tool, not from DigitalDisplayToolType.
      // Its value also indexes the static outline table for the device shape.
      TDigitalDisplay.TDigitalDisplayType displayType = TDigitalDisplay.Convert(drawingCanvas.Tool);
      TDeviceOutline outline = OutlineStore.DigitalDisplay.staticOutlineInfo[(int)displayType].outline;

      TBaseObject bo = drawingCanvas.BaseObject;
      Point anchor = e.GetPosition(drawingCanvas);
      geom.SetToGrid(ref anchor, bo.GridInfo.XGridSize, bo.GridInfo.YGridSize);

      TDigitalDisplay displayObject = new TDigitalDisplay(
           TBasicObjectId.AllocateObjectId(),
           anchor,
           bo.LineWidth,
           bo.ForegroundColor,
           bo.BackgroundColor,
           bo.ActualScale,
           Definitions.defaultDeviceAngle,
           outline,
           "",
           0,
           bo.CurrentFontStoreRef,
           displayType,
           null
           );

      ToolObject.AddNewObject(drawingCanvas, displayObject);
    }
    //
    public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
      drawingCanvas.Cursor = ToolCursor;
    }
  }
}
