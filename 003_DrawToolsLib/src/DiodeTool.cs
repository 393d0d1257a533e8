using System.IO;
using System.Windows;
using System.Windows.Input;
using DrawToolsLib.Properties;
using Utilities;

namespace DrawToolsLib {
    /// <summary>
    /// Represents a tool for creating diode objects on a drawing canvas.
    /// </summary>
    class DiodeTool : ToolObject {

        /// <summary>
        /// Initializes a new instance of the DiodeTool class.
        /// </summary>
        /// <param name="diodeType">The tool type for this instance of the DiodeTool class.</param>
        public DiodeTool(TDiode.TDiodeType diodeType) {
            /* Set the diode tool type for this instance of the DiodeTool object. */
            DiodeToolType = diodeType;
            /* Load the particular cursor for the type of diode tool that this object will 
             * produce. */
            MemoryStream cursorStream = _embeddedCursorStreams[(int) diodeType];
            cursorStream.Position = 0;
            // The cursor array is indexed by the enum value, so its five entries must follow the
            // order of the diode types. The stream is static and shared by every instance.
            ToolCursor = new Cursor(cursorStream);
        }

        /// <summary>
        /// An array of read-only memory streams representing particular cursors. The cursors
        /// represent a type of diode that would be placed at the current cursor position.
        /// </summary>
        private static readonly MemoryStream[] _embeddedCursorStreams = {
            new MemoryStream(Resources.diode),		    // NORMAL
            new MemoryStream(Resources.diodeZener),     // ZENER
            new MemoryStream(Resources.diodeLed),       // LIGHT_EMITTING
            new MemoryStream(Resources.diodeScr),       // SILICON_CONTROLLED_RECTIFIER
            new MemoryStream(Resources.diodeTunnel)		// TUNNEL
        };

        /// <summary>
        /// Gets or sets the diode tool type associated with this instance of the DiodeTool class.
        /// </summary>
        /// <value>The diode tool type.</value>
        private TDiode.TDiodeType DiodeToolType { get; set; }

        #region Mouse Events
        /// <inheritdoc/>
        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            /* Get the tool type of an instance of this object. */
            TDiode.TDiodeType diodeType = TDiode.Convert(drawingCanvas.Tool);
            /* Obtain the specific device outline for this type of diode. */
            TDeviceOutline outline = OutlineStore.Diode.staticOutlineInfo[(int) diodeType].outline;
            /* Get the position where the diode should be placed. */
            Point currentPoint = e.GetPosition(drawingCanvas);
            /* Set the actual location where the diode is positioned accounting for grid setting. */
            TBaseObject baseObject = drawingCanvas.BaseObject;
            // Snapping places the diode's reference point on the grid, so devices line up with
            // wires drawn on the same grid.
            geom.SetToGrid(ref currentPoint, baseObject.GridInfo.XGridSize, baseObject.GridInfo.YGridSize);
            /* Create an instance of a Diode object using the properties from current setting. */
            TDiode newDiode = new TDiode(TBasicObjectId.AllocateObjectId(), currentPoint, baseObject.LineWidth, baseObject.ForegroundColor, baseObject.BackgroundColor, baseObject.ActualScale, Definitions.defaultDeviceAngle, outline, "", 0, 0.0, baseObject.CurrentFontStoreRef, diodeType, null);
            /* Add the new diode object to the drawing canvas. */
            ToolObject.AddNewObject(drawingCanvas, newDiode);
        }

        /// <inheritdoc/>
        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
            /* Set the drawing canvas cursor to the current diode tool cursor. */
            drawingCanvas.Cursor = ToolCursor;
        }
        #endregion
    }
}
