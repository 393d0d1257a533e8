using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DrawToolsLib.Properties;
using Utilities;

namespace DrawToolsLib {
    /// <summary>
    /// Represents a tool for drawing lines on a drawing canvas.
    /// </summary>
    /// <remarks>
    /// This tool adds a new point once the distance from the last added point reaches the box size.
    /// </remarks>
    class LineTool : ToolObject {

        /// <summary>
        /// Establishes the size of the box around a point that defines the area over which intermediate
        /// points will not be created.
        /// </summary>
        private const double BOX_SIZE = 15.0;
        /// <summary>
        /// x-coordinate of the reference point.
        /// </summary>
        private double refPoint_x;
        /// <summary>
        /// y-coordinate of the reference point.
        /// </summary>
        private double refPoint_y;
        /// <summary>
        /// The GraphicsLine object being created.
        /// </summary>
        private GraphicsLine _newPolyLine;

        /// <summary>
        /// Initializes a new instance of the LineTool class.
        /// </summary>
        public LineTool() {
            // The stream wraps the embedded pencil cursor bytes; a fresh stream is made per tool
            // instance, so the cursor is read from position zero.
            MemoryStream cursorStream = new MemoryStream(Resources.Pencil);
            ToolCursor = new Cursor(cursorStream);
        }

        #region Mouse Events
        /// <inheritdoc/>
        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            // Without a canvas there is no grid or base object to read, so no line is started and
            // the reference point keeps its old value.
            if (null == drawingCanvas) {
                return;
            }
            // Every line this tool starts is a straight-line type; freehand shape comes only from
            // the points added while dragging.
            GraphicsLine.TLineType lt = GraphicsLine.TLineType.straightLine;
            /* Set the actual location where the line is drawn accounting for the grid setting. */
            TBaseObject baseObject = drawingCanvas.BaseObject;
            // The press position is snapped to the grid before it is used, so the line's first
            // point and the reference point always sit on grid positions.
            Point currentPoint = e.GetPosition(drawingCanvas);
            geom.SetToGrid(ref currentPoint, baseObject.GridInfo.XGridSize, baseObject.GridInfo.YGridSize);
            /* Create an instance of the PolyLine class starting at the clicked mouse position. */
            _newPolyLine = new GraphicsLine(TBasicObjectId.AllocateObjectId(), lt, currentPoint, new Point(currentPoint.X + 1.0, currentPoint.Y + 1.0), baseObject.LineWidth, baseObject.ForegroundColor, Definitions.defaultRotationAngle, baseObject.ActualScale);
            /* Add the new instance of the line to the drawing canvas. */
            ToolObject.AddNewObject(drawingCanvas, _newPolyLine);

            /* Set the origin reference point to the clicked mouse position. */
            refPoint_x = currentPoint.X;
            // The reference point records where the last point was committed; movement is measured
            // from here, not from the previous mouse position.
            refPoint_y = currentPoint.Y;
        }

        /// <inheritdoc/>
        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
            /* Set the drawing canvas cursor to the pencil cursor. */
            drawingCanvas.Cursor = ToolCursor;

            /* Check to see if the left mouse button is down and if the drawing canvas has captured the 
             * mouse capture.  If so, then... */
            if ((e.LeftButton == MouseButtonState.Pressed) && (drawingCanvas.IsMouseCaptured == true)) {
                /* Abort if the polyline doesn't exist. */
                if (_newPolyLine == null) {
                    // A move with the button held but no line in progress (for example, when the
                    // press came from another tool) is ignored.
                    return;
                }
                TBaseObject baseObject = drawingCanvas.BaseObject;
                /* Set the actual location where the line is drawn accounting for the grid setting. */
                Point currentPoint = e.GetPosition(drawingCanvas);
                // Snapping before measuring means small moves within one grid cell yield zero
                // distance and never add a point.
                geom.SetToGrid(ref currentPoint, baseObject.GridInfo.XGridSize, baseObject.GridInfo.YGridSize);
                /* Test if the movement of the mouse is large enough to create a new point. */
                double distanceSquared = (currentPoint.X - refPoint_x) * (currentPoint.X - refPoint_x) + (currentPoint.Y - refPoint_y) * (currentPoint.Y - refPoint_y);
                // The threshold is compared against a squared distance, so no square root is
                // needed. At scale 1.0 it is 225, a 15 unit radius; at scale 2.0 it is 112.5,
                // about 10.6 units. A scale of zero or below falls back to 225 to avoid dividing
                // by zero.
                double boxSize = (baseObject.ActualScale <= 0.0 ? BOX_SIZE * BOX_SIZE : (BOX_SIZE * BOX_SIZE) / baseObject.ActualScale);
                // Below the threshold the last point follows the mouse instead of a new point
                // being added, so the line tracks the pointer without gaining a point on every
                // move.
                if (distanceSquared < boxSize) {
                    /* Since the movement of the mouse was too small, don't add a point. Instead, update the last point 
                     * added to the line. */
                    _newPolyLine.MoveHandleTo(currentPoint, _newPolyLine.HandleCount);
                } else {
                    /* Add the new point to the line. */
                    _newPolyLine.Add(currentPoint);
                    /* Set the new reference point. */
                    refPoint_x = currentPoint.X;
                    // Only a committed point moves the reference, so the next segment is measured
                    // from that point.
                    refPoint_y = currentPoint.Y;
                }
            }
        }
        /// <inheritdoc/>
        public override void OnMouseUp(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            // Clearing the line ends this stroke; later moves are ignored until the next press
            // starts a new one.
            _newPolyLine = null;
            base.OnMouseUp(drawingCanvas, e);
        }

        #endregion
    }
}
