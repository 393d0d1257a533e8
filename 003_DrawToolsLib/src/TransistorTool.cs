using System.IO;
using System.Windows;
using System.Windows.Input;
using DrawToolsLib.Properties;
using Utilities;

namespace DrawToolsLib {
    /// <summary>
    /// Represents a tool for creating transistor objects on a drawing canvas.
    /// </summary>
    class TransistorTool : ToolObject {

        /// <summary>
        /// Initializes a new instance of the TransistorTool class.
        /// </summary>
        /// <param name="transistorType">The tool type for this instance of the TransistorTool class.</param>
        public TransistorTool(TTransistor.TTransistorType transistorType) {
            /* Set the transistor tool type for this instance of the TransistorTool object. */
            TransistorToolType = transistorType;
            /* Load the particular cursor for the type of transistor tool that this object will 
             * produce. */
            MemoryStream cursorStream = CursorStreamForTransistorType(transistorType);
            // Each instance gets a new stream from the helper, so no stream position is shared
            // between transistor tools.
            ToolCursor = new Cursor(cursorStream);
        }

        /// <summary>
        /// An array of read-only memory streams representing particular cursors. The cursors
        /// represent a type of transistor that would be placed at the current cursor position.
        /// </summary>
        private static readonly MemoryStream[] _embeddedCursorStreams = {
            new MemoryStream(Resources.transistorPNP1)		    // PNP_1
        };

        /// <summary>
        /// Gets or sets the transistor tool type associated with this instance of the TransistorTool class.
        /// </summary>
        /// <value>The transistor tool type.</value>
        private TTransistor.TTransistorType TransistorToolType { get; set; }

        /// <summary>
        /// Select a stream containing a cursor information based on the specified transistor type.
        /// </summary>
        /// <param name="type">The requested transistor type.</param>
        /// <returns>A stream that refence the specified cursor type.</returns>
        private MemoryStream CursorStreamForTransistorType(TTransistor.TTransistorType type) {
            // Every transistor type gets the same cursor here; the type argument does not affect
            // the result.
            MemoryStream cursorStream = new MemoryStream(Resources.transistorPNP1);
            return cursorStream;
        }

        #region Mouse Events
        /// <inheritdoc/>
        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            /* Get the tool type of an instance of this object. */
            TTransistor.TTransistorType transistorType = TTransistor.Convert(drawingCanvas.Tool);
            /* Convert from the toolbox tool id to the transistor object tool id. */
            int transistorID = (int) drawingCanvas.Tool - (int) ToolType.firstTransistorTool;
            // The rotation for the new device comes from the per-transistor table rather than the
            // shared default angle. Both this table and the outline table are indexed by the tool
            // id minus 52, so a tool whose value is below 52 gives a negative index and throws.
            double defaultRotationAngle = TTransistorOutlineData.transistorOutlineData[transistorID].rotation;
            /* Obtain the specific device outline for this type of transistor. */
            TDeviceOutline outline = OutlineStore.Transistor.staticOutlineInfo[transistorID].outline;
            /* Get the position where the transistor should be placed. */
            Point currentPoint = e.GetPosition(drawingCanvas);
            /* Set the actual location where the transistor is positioned accounting for grid setting. */
            TBaseObject baseObject = drawingCanvas.BaseObject;
            // Snapping places the transistor's reference point on the grid before the device is
            // created at that point.
            geom.SetToGrid(ref currentPoint, baseObject.GridInfo.XGridSize, baseObject.GridInfo.YGridSize);
            /* Create an instance of a Transistor object using the properties from current setting. */
            TTransistor newTransistor = new TTransistor(TBasicObjectId.AllocateObjectId(), currentPoint, baseObject.LineWidth, baseObject.ForegroundColor, baseObject.BackgroundColor, baseObject.ActualScale, defaultRotationAngle, outline, "", 0, Definitions.defaultTransistorPartNumber, 0.0, baseObject.CurrentFontStoreRef, transistorType, transistorID, true, TTransistorParam.DefaultParams, null);
            /* Add the new transistor object to the drawing canvas. */
            ToolObject.AddNewObject(drawingCanvas, newTransistor);
        }

        /// <inheritdoc/>
        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
            /* Set the drawing canvas cursor to the current transistor tool cursor. */
            drawingCanvas.Cursor = ToolCursor;
        }
        #endregion
    }
}
