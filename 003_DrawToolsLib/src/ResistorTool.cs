using System.IO;
using System.Windows;
using System.Windows.Input;
using DrawToolsLib.Properties;
using Utilities;

namespace DrawToolsLib {
    /// <summary>
    /// Represents a tool for creating resistor objects on a drawing canvas.
    /// </summary>
    class ResistorTool : ToolObject {

        /// <summary>
        /// Initializes a new instance of the ResistorTool class.
        /// </summary>
        /// <param name="resistorType">The tool type for this instance of the ResistorTool class.</param>
        public ResistorTool(TResistor.TResistorType resistorType) {
            /* Set the resistor tool type for this instance of the ResistorTool object. */
            ResistorToolType = resistorType;
            /* Load the particular cursor for the type of resistor tool that this object will 
             * produce. */
            MemoryStream cursorStream = new MemoryStream(_embeddedCursorStreams[(int) resistorType].ToArray());
            // The cursor array is indexed by the enum value, so the order of the resistor types
            // must match the order of the streams in the array.
            ToolCursor = new Cursor(cursorStream);
            // The streams are static and shared by every instance, so each instance reads and
            // closes its own copy of the stream.
            cursorStream.Close();
        }

        /// <summary>
        /// An array of read-only memory streams representing particular cursors. The cursors
        /// represent a type of resistor that would be placed at the current cursor position.
        /// </summary>
        private static readonly MemoryStream[] _embeddedCursorStreams = {
            new MemoryStream(Resources.resistorCursor),                 // NORMAL
            new MemoryStream(Resources.resistorPotentiometer),          // POTENTIOMETER
            new MemoryStream(Resources.resistorVariable)                // VARIABLE
        };

        /// <summary>
        /// Gets or sets the resistor tool type associated with this instance of the ResistorTool class.
        /// </summary>
        /// <value>The resistor tool type.</value>
        private TResistor.TResistorType ResistorToolType { get; set; }

        #region Mouse Events
        /// <inheritdoc/>
        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            /* Get the tool type of an instance of this object. */
            TResistor.TResistorType resistorType = TResistor.Convert(drawingCanvas.Tool);
            /* Obtain the specific device outline for this type of resistor. */
            TDeviceOutline outline = OutlineStore.Resistor.staticOutlineInfo[(int) resistorType].outline;
            /* Position where the resistor should be placed. */
            Point currentPoint = e.GetPosition(drawingCanvas);
            /* Set the actual location where the resistor is positioned accounting for grid setting. */
            TBaseObject baseObject = drawingCanvas.BaseObject;
            // Snapping places the resistor's reference point on the grid, so devices line up with
            // wires drawn on the same grid.
            geom.SetToGrid(ref currentPoint, baseObject.GridInfo.XGridSize, baseObject.GridInfo.YGridSize);
            /* Create an instance of a Resistor object using the properties from current setting. */
            TResistor newResistor = new TResistor(TBasicObjectId.AllocateObjectId(), currentPoint, baseObject.LineWidth, baseObject.ForegroundColor, baseObject.BackgroundColor, baseObject.ActualScale, Definitions.defaultDeviceAngle, outline, "", 0, 0.0, baseObject.CurrentFontStoreRef, resistorType, null);
            /* Add the new resistor object to the drawing canvas. */
            ToolObject.AddNewObject(drawingCanvas, newResistor);
        }

        /// <inheritdoc/>
        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
            /* Set the drawing canvas cursor to the current resistor tool cursor. */
            drawingCanvas.Cursor = ToolCursor;
        }
        #endregion
    }
}
