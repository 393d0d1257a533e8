#region ...Using
using System.IO;
using System.Windows;
using System.Windows.Input;
using DrawToolsLib.Properties;
using Utilities;
#endregion

namespace DrawToolsLib {
    /// <summary>
    /// Represents a tool for creating inductor objects on a drawing canvas.
    /// </summary>
    class InductorTool : ToolObject {

        /// <summary>
        /// Initializes a new instance of the InductorTool class.
        /// </summary>
        /// <param name="inductorType">The tool type for this instance of the InductorTool class.</param>
        public InductorTool(TInductor.TInductorType inductorType) {
            /* Set the inductor tool type for this instance of the InductorTool object. */
            InductorToolType = inductorType;
            /* Load the particular cursor for the type of inductor tool that this object will 
             * produce. */
            MemoryStream cursorStream = _embeddedCursorStreams[(int) inductorType];
            // The cursor array is indexed by the enum value, so its four entries must follow the
            // order of the inductor types. The stream is static and shared by every instance.
            ToolCursor = new Cursor(new MemoryStream(cursorStream.ToArray()));
        }

        /// <summary>
        /// An array of read-only memory streams representing particular cursors. The cursors
        /// represent a type of inductor that would be placed at the current cursor position.
        /// </summary>
        private static readonly MemoryStream[] _embeddedCursorStreams = {
            new MemoryStream(Resources.inductor),                       // NORMAL
            new MemoryStream(Resources.inductorVariable),               // VARIABLE
            new MemoryStream(Resources.inductorTransformer),            // PAIR_MUTUAL
            new MemoryStream(Resources.inductorTransformerTapped)       // PAIR_MUTUAL_TAPPED
        };

        /// <summary>
        /// Gets or sets the inductor tool type associated with this instance of the InductorTool 
        /// class.
        /// </summary>
        /// <value>The inductor tool type.</value>
        private TInductor.TInductorType InductorToolType { get; set; }

        #region Mouse Events
        /// <inheritdoc/>
        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            /* Get the tool type of an instance of this object. */
            TInductor.TInductorType inductorType = TInductor.Convert(drawingCanvas.Tool);
            /* Get the coil-pair type of this inductor. */
            TInductor.TCoreType inductorCoreType = (inductorType == TInductor.TInductorType.inductorTransformer 
                ? TInductor.TCoreType.defaultTransformerCoreType : TInductor.TCoreType.defaultCoreType);
            /* Obtain the specific device outline for this type of inductor. */
            TDeviceOutline outline = OutlineStore.Inductor.staticOutlineInfo[(int) inductorType].outline;
            /* Get the position where the inductor should be placed. */
            Point currentPoint = e.GetPosition(drawingCanvas);
            /* Set the actual location where the inductor is positioned accounting for grid setting. */
            TBaseObject baseObject = drawingCanvas.BaseObject;
            // Snapping places the inductor's reference point on the grid. The core type above is
            // PAIR_MUTUAL only for inductorTransformer; every other type, including the tapped
            // transformer, gets SINGLE.
            geom.SetToGrid(ref currentPoint, baseObject.GridInfo.XGridSize, baseObject.GridInfo.YGridSize);
            /* Create an instance of a Inductor object using the properties from current setting. */
            TInductor newInductor = new TInductor(TBasicObjectId.AllocateObjectId(), currentPoint, baseObject.LineWidth, baseObject.ForegroundColor, baseObject.BackgroundColor, baseObject.ActualScale, Definitions.defaultDeviceAngle, outline, "", 0, 0.0, baseObject.CurrentFontStoreRef, inductorType, 0.0, 0.0, TInductor.TPolarity.positivePolarity, inductorCoreType, null);
            /* Add the new inductor object to the drawing canvas. */
            ToolObject.AddNewObject(drawingCanvas, newInductor);
        }

        /// <inheritdoc/>
        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
            /* Set the drawing canvas cursor to the current inductor tool cursor. */
            drawingCanvas.Cursor = ToolCursor;
        }
        #endregion
    }
}
