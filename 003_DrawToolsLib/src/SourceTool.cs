using System.IO;
using System.Windows;
using System.Windows.Input;
using DrawToolsLib.Properties;
using Utilities;

namespace DrawToolsLib {
    /// <summary>
    /// Represents a tool for creating source objects on a drawing canvas.
    /// </summary>
    class SourceTool : ToolObject {

        /// <summary>
        /// Initializes a new instance of the SourceTool class.
        /// </summary>
        /// <param name="sourceType">The tool type for this instance of the SourceTool class.</param>
        public SourceTool(TSource.TSourceType sourceType) {
            /* Set the source tool type for this instance of the SourceTool object. */
            SourceToolType = sourceType;
            /* Load the particular cursor for the type of source tool that this object will 
             * produce. */
            MemoryStream cursorStream = _embeddedCursorStreams[(int) sourceType];
            // The cursor array is indexed by the enum value, so its seven entries must follow the
            // order of the source types. The stream is static and shared by every instance, so it is
            // rewound before each read.
            cursorStream.Position = 0;
            ToolCursor = new Cursor(cursorStream);
        }

        /// <summary>
        /// An array of read-only memory streams representing particular cursors. The cursors
        /// represent a type of source that would be placed at the current cursor position.
        /// </summary>
        private static readonly MemoryStream[] _embeddedCursorStreams = {
            new MemoryStream(Resources.sourceBattery),		// BATTERY
            new MemoryStream(Resources.sourceVoltage),		// VOLTAGE
            new MemoryStream(Resources.sourceCurrent),		// CURRENT
            new MemoryStream(Resources.sourceVCVS),			// VOLTAGE_CONTROLLED_VOLTAGE
            new MemoryStream(Resources.sourceCCVS),			// CURRENT_CONTROLLED_VOLTAGE
            new MemoryStream(Resources.sourceVCCS),			// VOLTAGE_CONTROLLED_CURRENT
            new MemoryStream(Resources.sourceCCCS)			// CURRENT_CONTROLLED_CURRENT
        };

        /// <summary>
        /// Gets or sets the source tool type associated with this instance of the SourceTool class.
        /// </summary>
        /// <value>The source tool type.</value>
        private TSource.TSourceType SourceToolType { get; set; }

        #region Mouse Events
        /// <inheritdoc/>
        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            /* Get the tool type of an instance of this object. */
            TSource.TSourceType sourceType = TSource.Convert(drawingCanvas.Tool);
            /* Obtain the specific device outline for this type of source. */
            TDeviceOutline outline = OutlineStore.Source.staticOutlineInfo[(int) sourceType].outline;
            /* Get the position where the source should be placed. */
            Point currentPoint = e.GetPosition(drawingCanvas);
            /* Set the actual location where the source is positioned accounting for grid setting. */
            TBaseObject baseObject = drawingCanvas.BaseObject;
            // Snapping places the source's reference point on the grid. The new source starts with
            // both numeric parameters at 0.0, phase in degrees and frequency in hertz.
            geom.SetToGrid(ref currentPoint, baseObject.GridInfo.XGridSize, baseObject.GridInfo.YGridSize);
            /* Create an instance of a Source object using the properties from current setting. */
            TSource newSource = new TSource(TBasicObjectId.AllocateObjectId(), currentPoint, baseObject.LineWidth, baseObject.ForegroundColor, baseObject.BackgroundColor, baseObject.ActualScale, Definitions.defaultDeviceAngle, outline, "", 0, 0.0, baseObject.CurrentFontStoreRef, sourceType, 0.0, 0.0, TSource.TPhaseUnits.phaseInDegrees, TSource.TFrequencyUnits.frequencyInHertz, null);
            /* Add the new source object to the drawing canvas. */
            ToolObject.AddNewObject(drawingCanvas, newSource);
        }

        /// <inheritdoc/>
        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
            /* Set the drawing canvas cursor to the current source tool cursor. */
            drawingCanvas.Cursor = ToolCursor;
        }
        #endregion
    }
}
