/*
 * Places a new logic gate on the drawing canvas. The constructor picks one of seven cursors by
 * gate type from a static table of resource streams, and OnMouseMove shows that cursor.
 * OnMouseDown builds a TDigitalGate at the grid-adjusted click point and adds it through
 * ToolObject.AddNewObject.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Utilities;
using DrawToolsLib.Properties;

namespace DrawToolsLib {
  /// <summary>
  /// DigitalGateControllerObject interfaces the TToolObject to the TDigitalGateObject.
  /// </summary>
  //************************************************************************************
  class DigitalGateControllerObject : ToolObject {
    //======
    //Fields
    //======
    TDigitalGate.TDigitalGateType digitalGateToolType_;
    //
    //Tool cursors
    //
    static MemoryStream[] gateCursor = {
          new MemoryStream(Resources.gateAnd),
          new MemoryStream(Resources.gateOr),
          new MemoryStream(Resources.gateNot),
          new MemoryStream(Resources.gateExclusiveOr),
          new MemoryStream(Resources.gateNand),
          new MemoryStream(Resources.gateNor),
          new MemoryStream(Resources.gateExclusiveNor)
    };
    //==========
    //Properties
    //==========
    private TDigitalGate.TDigitalGateType DigitalGateToolType {
      get { return digitalGateToolType_; }
      set { digitalGateToolType_ = value; }
    }

    //=======
    //Methods
    //=======
    public DigitalGateControllerObject(TDigitalGate.TDigitalGateType type1)
      : base() {
      DigitalGateToolType = type1;

      // The gate type's integer value indexes gateCursor, so the enum values and the array order
      // must line up, and only 0 to 6 are in range. ToArray copies the shared stream, so its
      // position is never moved.
      MemoryStream ms = new MemoryStream(gateCursor[(int)DigitalGateToolType].ToArray());
      ToolCursor = new Cursor(ms);
      // Closing it releases only this copy; the shared static stream stays open so building the
      // same gate tool again can reuse it.
      ms.Close();
    }
    //
    public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
      // The gate type for the new object is taken from the canvas's current tool, not from
      // DigitalGateToolType. Its value then indexes the static outline table to get the gate's
      // shape.
      TDigitalGate.TDigitalGateType gateType = TDigitalGate.Convert(drawingCanvas.Tool);
      TDeviceOutline outline = OutlineStore.DigitalGate.staticOutlineInfo[(int)gateType].outline;

      TBaseObject bo = drawingCanvas.BaseObject;
      Point anchor = e.GetPosition(drawingCanvas);
      geom.SetToGrid(ref anchor, bo.GridInfo.XGridSize, bo.GridInfo.YGridSize);

      // Each new gate gets a freshly allocated object id, the default device angle, and the canvas
      // base object's line width, colors, scale and font reference.
      TDigitalGate digitalGateObject = new TDigitalGate(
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
           gateType,
           null
           );

      ToolObject.AddNewObject(drawingCanvas, digitalGateObject);
    }
    //
    public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
      drawingCanvas.Cursor = ToolCursor;
    }
  }
}
