/*
 * Places a new digital source on the drawing canvas. The constructor picks one of four cursors by
 * source type from a static table of resource streams, and OnMouseMove shows that cursor.
 * OnMouseDown builds a TDigitalSource at the grid-adjusted click point and adds it through
 * ToolObject.AddNewObject.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.IO;
using Utilities;
using DrawToolsLib.Properties;

namespace DrawToolsLib {
  /// <summary>
  /// DigitalSourceControllerObject interfaces the TToolObject to the TDigitalSourceObject.
  /// </summary>
  //************************************************************************************
  class DigitalSourceControllerObject : ToolObject {
    //======
    //Fields
    //======
    private TDigitalSource.TDigitalSourceType digitalSourceToolType_;
    //
    //Tool cursors
    //
    static MemoryStream[] sourceCursor = {
          new MemoryStream(Resources.digitalSource0),
          new MemoryStream(Resources.digitalSource1),
          new MemoryStream(Resources.digitalSourceSwitch),
          new MemoryStream(Resources.digitalSourceClock)
    };
    //==========
    //Properties
    //==========
    private TDigitalSource.TDigitalSourceType DigitalSourceToolType {
      get { return digitalSourceToolType_; }
      set { digitalSourceToolType_ = value; }
    }
    //=======
    //Methods
    //=======
    public DigitalSourceControllerObject(TDigitalSource.TDigitalSourceType type1)
      : base() {
      DigitalSourceToolType = type1;

      // The source type's integer value indexes sourceCursor, so the enum values must match the
      // array order, and only 0 to 3 are in range. ToArray copies the whole shared stream, leaving
      // its position alone.
      MemoryStream ms = new MemoryStream(sourceCursor[(int)DigitalSourceToolType].ToArray());
      ToolCursor = new Cursor(ms);
      // The stream was read when the cursor was built; closing it releases this copy of the
      // shared static stream.
      ms.Close();
    }
    //
    public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
      // The source type comes from the canvas's current tool, not from DigitalSourceToolType. Its
      // value also indexes the static outline table.
      TDigitalSource.TDigitalSourceType sourceType = TDigitalSource.Convert(drawingCanvas.Tool);
      TDeviceOutline outline = OutlineStore.DigitalSource.staticOutlineInfo[(int)sourceType].outline;

      TBaseObject bo = drawingCanvas.BaseObject;
      Point anchor = e.GetPosition(drawingCanvas);
      geom.SetToGrid(ref anchor, bo.GridInfo.XGridSize, bo.GridInfo.YGridSize);

      // Only the source type and the anchor vary between clicks. The values passed after the type
      // are the same for every source placed with this tool.
      TDigitalSource digitalSourceObject = new TDigitalSource(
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
           sourceType,
           0,
           "500.0e-9",
           1.0,
           null
           );

      ToolObject.AddNewObject(drawingCanvas, digitalSourceObject);
    }
    //
    public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
      drawingCanvas.Cursor = ToolCursor;
    }
  }
}
