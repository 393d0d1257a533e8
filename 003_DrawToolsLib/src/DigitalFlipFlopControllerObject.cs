/*
 * Places a new JK flip-flop on the drawing canvas. The constructor loads the single cursor from a
 * static resource stream, and OnMouseMove shows it. OnMouseDown builds a TDigitalFlipFlop at the
 * grid-adjusted click point and adds it through ToolObject.AddNewObject.
 */
using System.Windows;
using System.IO;
using System.Windows.Input;
using Utilities;
using DrawToolsLib.Properties;

namespace DrawToolsLib {
  /// <summary>
  /// DigitalFlipFlopControllerObject interfaces the TToolObject to the TDigitalFlipFlopObject.
  /// </summary>
  //************************************************************************************
  class DigitalFlipFlopControllerObject : ToolObject {
    //
    //Tool cursors
    //
    static MemoryStream[] flopCursor = {
          new MemoryStream(Resources.digitalFlipFlop)
    };

    //=======
    //Methods
    //=======
    public DigitalFlipFlopControllerObject()
      : base() {
      // ToArray copies the shared stream's whole contents, so the cursor reads a new stream from
      // its start and the static stream's position stays unchanged for the next tool instance.
      MemoryStream ms = new MemoryStream(flopCursor[0].ToArray());
      ToolCursor = new Cursor(ms);
      // Closing this copy of the shared static stream after the cursor is built matches the other tool
      // controllers.
      ms.Close();
    }
    //
    public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
      //
      // Select any old default outline: JK_flipFlop, lowToHighTransition, etc.
      //
      TDeviceOutline outline = TDigitalFlipFlop.NormalizedOutlineInfo(
           TDigitalFlipFlop.TFlipFlopType.JK_flipFlop,
           TDigitalFlipFlop.TClockType.lowToHighTransition,
           TDigitalFlipFlop.TPresetType.noPreset,
           TDigitalFlipFlop.TClearType.noClear,
           TDigitalFlipFlop.TOutputType.outputBoth).outline;

      // The new device takes its line width, colors, scale and font reference from the canvas base
      // object, and the click point is adjusted by reference with the base object's X and Y grid
      // sizes.
      TBaseObject bo = drawingCanvas.BaseObject;
      Point anchor = e.GetPosition(drawingCanvas);
      geom.SetToGrid(ref anchor, bo.GridInfo.XGridSize, bo.GridInfo.YGridSize);

      // These type settings repeat those passed to NormalizedOutlineInfo above, so the outline
      // fits the device; a change to one set needs the same change to the other.
      TDigitalFlipFlop IC = new TDigitalFlipFlop(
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
           TDigitalFlipFlop.TFlipFlopType.JK_flipFlop,
           TDigitalFlipFlop.TClockType.lowToHighTransition,
           TDigitalFlipFlop.TPresetType.noPreset,
           TDigitalFlipFlop.TClearType.noClear,
           TDigitalFlipFlop.TOutputType.outputBoth,
           null
           );

      ToolObject.AddNewObject(drawingCanvas, IC);
    }
    //
    public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
      drawingCanvas.Cursor = ToolCursor;
    }
  }
}
