using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Utilities;

namespace DrawToolsLib {
    /// <summary>
    /// Tool that draws a wire. Drag from one analog part's pin to another's; the wire is created on
    /// release only if both ends are pins.
    /// </summary>
    sealed class TWireTool : ToolObject {
        public TWireTool() : base() {
            ToolCursor = toolCursor1;
        }

        /// <summary>
        /// Cursors are static and shared by every wire tool: the plain one, and one shown over a
        /// connectable pin.
        /// </summary>
        static readonly MemoryStream buttonUpMemoryStream = new MemoryStream(Properties.Resources.wire);
        static readonly MemoryStream buttonDownMemoryStream = new MemoryStream(Properties.Resources.wireOverNode);
        static readonly Cursor toolCursor1 = new Cursor(buttonUpMemoryStream);
        static readonly Cursor toolCursor2 = new Cursor(buttonDownMemoryStream);

        TBasicObject.HitResultsStruct mouseDownHitResults;

        // hit results must be valid and hitObject must be a connection point (hit on the handle)
        static bool ValidHitResultsForConnecting(TBasicObject.HitResultsStruct hitResults) {

            if (hitResults.IsHitOnHandle()) {
                // we are hitting a handle, now see if it is a valid analog object
                if (hitResults.hitObject is TBasicAnalogObject) {
                    return true;
                }
            }
            return false;
        }

        GraphicsLine constructionLine = null;

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            // A press off a pin clears the construction line, so the move and release handlers
            // treat the drag as idle.
            if (!ValidHitResultsForConnecting(drawingCanvas.hitResults)) {
                constructionLine = null;
                return;
            }

            // Saved so the release handler can still find the starting part and pin after later
            // hit tests overwrite the canvas's hit results.
            mouseDownHitResults = drawingCanvas.hitResults;

            TBasicObject c1 = drawingCanvas.hitResults.hitObject;
            Point p1 = c1.GetHandle(drawingCanvas.hitResults.handle1);
            Point p2 = e.GetPosition(drawingCanvas);

            // this line is for visual feedback only
            constructionLine = new GraphicsLine(TBasicObjectId.nilBasicObjectId, GraphicsLine.TLineType.straightLine, p1, p2, 1.0, Definitions.defaultForegroundColor, Definitions.defaultRotationAngle, 1.0);
            // The rubber-band line is clipped to the canvas so that dragging outside does not draw
            // past it.
            constructionLine.Clip = new RectangleGeometry(new System.Windows.Rect(0.0, 0.0, drawingCanvas.ActualWidth, drawingCanvas.ActualHeight));

            // The line is appended last; the move and release handlers rely on it staying the last
            // item in the list.
            int vi = drawingCanvas.GraphicsList.Add(constructionLine);
            ToolCursor = toolCursor1;
            drawingCanvas.Cursor = ToolCursor;
        }

        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
            Point p = e.GetPosition(drawingCanvas);

            // reset the ToolCursor to its original value
            ToolCursor = toolCursor1;

            // Every item is hit tested on each move. The loop stops at the first connectable pin,
            // and the cursor changes over it.
            for (int i = 0; i < drawingCanvas.Count; ++i) {
                // see if we hit anything
                drawingCanvas.hitResults = drawingCanvas[i].MakeHitTest(p);

                // set tool cursor
                if (ValidHitResultsForConnecting(drawingCanvas.hitResults)) {
                    ToolCursor = toolCursor2;
                    break;
                }
            }

            // set the cursor to the drawingCanvas
            drawingCanvas.Cursor = ToolCursor;

            // do we have the mouse captured
            if ((e.MiddleButton != MouseButtonState.Pressed) && (e.RightButton != MouseButtonState.Pressed)) {
                // Drag tracking runs only with the left button alone pressed and a construction
                // line in place.
                if ((e.LeftButton == MouseButtonState.Released)) {
                    // nothing to do
                    return;
                } else if (e.LeftButton == MouseButtonState.Pressed && constructionLine != null) {
                    // now do the tracking rectangle operation for the left mouse button
                    // track the handle (only affects objects at the end of the list)
                    drawingCanvas[drawingCanvas.Count - 1].MoveHandleTo(p, 2);
                }
            }
        }

        public override void OnMouseUp(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            ToolCursor = toolCursor1;
            drawingCanvas.Cursor = ToolCursor;
            // A release without a valid press does nothing beyond restoring the cursor.
            if (constructionLine == null) return;

            // remove the construction line
            GraphicsLine gl = drawingCanvas[drawingCanvas.Count - 1] as GraphicsLine;
            drawingCanvas.GraphicsList.Remove(gl);
            constructionLine = null;

            Point p = e.GetPosition(drawingCanvas);

            // find end points for new line
            int i;
            // The first item whose pin is hit becomes the far end of the wire.
            for (i = 0; i < drawingCanvas.Count; ++i) {
                // see if we hit anything
                drawingCanvas.hitResults = drawingCanvas[i].MakeHitTest(p);

                if (ValidHitResultsForConnecting(drawingCanvas.hitResults)) {
                    break;
                }
            }

            // if we don't run to the end of the list then we found a valid end point
            if (i >= drawingCanvas.Count) return;

            TBasicAnalogObject c1 = (TBasicAnalogObject)mouseDownHitResults.hitObject;
            TBasicAnalogObject c2 = (TBasicAnalogObject)drawingCanvas.hitResults.hitObject;

            int handle1 = mouseDownHitResults.handle1;
            int handle2 = drawingCanvas.hitResults.handle1;

            // Handle numbers start at 1 and node lists at 0, so handle 1 maps to Nodes[0].
            TNode n1 = (TNode)c1.Nodes[handle1 - 1];
            TNode n2 = (TNode)c2.Nodes[handle2 - 1];

            Point point1 = c1.GetHandle(mouseDownHitResults.handle1);
            Point point2 = c2.GetHandle(drawingCanvas.hitResults.handle1);

            // can't connect to the same device that I came from - ignore this connection attempt
            if (point1 == point2) return;

            TWire newWire = new TWire(c1.ObjectId, n1.ObjectId, point1, c2.ObjectId, n2.ObjectId, point2, null);

            ToolObject.AddNewObject(drawingCanvas, newWire);
            base.OnMouseUp(drawingCanvas, e);
        }
    }

    /// <summary>
    /// Tool that places a connector, which uses the only outline in the connector table.
    /// </summary>
    sealed class TConnectTool : ToolObject {
        public TConnectTool() : base() {
            ToolCursor = toolCursor;
        }

        static readonly MemoryStream memoryStream = new MemoryStream(Properties.Resources.connector);
        static readonly Cursor toolCursor = new Cursor(memoryStream);

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            TDeviceOutline deviceOutline = OutlineStore.Connector.staticOutlineInfo[0].outline;
            TBaseObject bo = drawingCanvas.BaseObject;

            // Get position of mouse
            Point p = e.GetPosition(drawingCanvas);

            // Straighten to grid
            Utilities.geom.SetToGrid(ref p, bo.GridInfo.XGridSize, bo.GridInfo.YGridSize);

            TConnector cto = new TConnector(TBasicObjectId.AllocateObjectId(), p, bo.LineWidth, bo.ForegroundColor, bo.BackgroundColor, bo.ActualScale, Definitions.defaultDeviceAngle,
                deviceOutline, "", 0, 0.0, bo.CurrentFontStoreRef, null);

            // The object is first added to the canvas as it is; mouse up then re-adds it so that
            // undo is recorded.
            ToolObject.AddNewObject(drawingCanvas, cto);
        }

        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
            drawingCanvas.Cursor = ToolCursor;
        }

        public override void OnMouseUp(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            // Assumes the last item on the canvas is the connector just placed. It is taken off
            // and added back through the undo-aware helper, so it is listed once and can be
            // undone.
            if (drawingCanvas.Count > 0) {
                TBasicObject bo = drawingCanvas[drawingCanvas.Count - 1];
                // remove last item from drawingCanvas
                drawingCanvas.GraphicsList.RemoveAt(drawingCanvas.Count - 1);
                // now add item back with undo support
                HelperFunctions.AddObject(drawingCanvas, bo, TUndoSupport.withUndo);
            }

            ToolObject.OnMouseUpCommonOps(drawingCanvas);
        }
    }
}
