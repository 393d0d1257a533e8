using System.IO;
using System.Windows;
using System.Windows.Input;
using DrawToolsLib.Properties;
using Utilities;

namespace DrawToolsLib {
    /// <summary>
    /// Represents a tool for creating capacitor objects on a drawing canvas.
    /// </summary>
    class CapacitorTool : ToolObject {

        /// <summary>
        /// Initializes a new instance of the CapacitorTool class.
        /// </summary>
        /// <param name="capacitorType">The tool type for this instance of the CapacitorTool class.</param>
        public CapacitorTool(TCapacitor.TCapacitorType capacitorType) {
            /* Set the capacitor tool type for this instance of the CapacitorTool object. */
            CapacitorToolType = capacitorType;
            /* Load the particular cursor for the type of capacitor tool that this object will 
             * produce. */
            MemoryStream cursorStream = _embeddedCursorStreams[(int) capacitorType];
            // The cursor array is indexed by the enum value, so the order of the capacitor types
            // must match the order of the streams in the array. The static stream is shared by
            // every instance and is left at its end after a read.
            cursorStream.Position = 0;
            ToolCursor = new Cursor(cursorStream);
        }

        /// <summary>
        /// An array of read-only memory streams representing particular cursors. The cursors
        /// represent a type of capacitor that would be placed at the current cursor position.
        /// </summary>
        private static readonly MemoryStream[] _embeddedCursorStreams = {
            new MemoryStream(Resources.capacitor),                 // NORMAL
            new MemoryStream(Resources.capacitorVariable)          // VARIABLE
        };

        /// <summary>
        /// Gets or sets the capacitor tool type associated with this instance of the CapacitorTool class.
        /// </summary>
        /// <value>The capacitor tool type.</value>
        private TCapacitor.TCapacitorType CapacitorToolType { get; set; }

        #region Mouse Events
        /// <inheritdoc/>
        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            /* Get the tool type of an instance of this object. */
            TCapacitor.TCapacitorType capacitorType = TCapacitor.Convert(drawingCanvas.Tool);
            /* Obtain the specific device outline for this type of capacitor. */
            TDeviceOutline outline = OutlineStore.Capacitor.staticOutlineInfo[(int) capacitorType].outline;
            /* Position where the capacitor should be placed. */
            Point currentPoint = e.GetPosition(drawingCanvas);
            /* Set the actual location where the capacitor is positioned accounting for grid setting. */
            TBaseObject baseObject = drawingCanvas.BaseObject;
            // Snapping places the capacitor's reference point on the grid, so devices line up with
            // wires drawn on the same grid.
            geom.SetToGrid(ref currentPoint, baseObject.GridInfo.XGridSize, baseObject.GridInfo.YGridSize);
            /* Create an instance of a Capacitor object using the properties from current setting. */
            TCapacitor newCapacitor = new TCapacitor(TBasicObjectId.AllocateObjectId(), currentPoint, baseObject.LineWidth, baseObject.ForegroundColor, baseObject.BackgroundColor, baseObject.ActualScale, Definitions.defaultDeviceAngle, outline, "", 0, 0.0, baseObject.CurrentFontStoreRef, capacitorType, null);
            /* Add the new capacitor object to the drawing canvas. */
            ToolObject.AddNewObject(drawingCanvas, newCapacitor);
        }

        /// <inheritdoc/>
        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
            /* Set the drawing canvas cursor to the current capacitor tool cursor. */
            drawingCanvas.Cursor = ToolCursor;
        }
        #endregion
    }
}
