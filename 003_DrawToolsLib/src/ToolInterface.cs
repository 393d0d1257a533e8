using System.Windows.Input;
using System.Windows.Media;

namespace DrawToolsLib
{
    public abstract class ToolClass
    {
        public Cursor ToolCursor { get; set; }
        public abstract void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e);
        public abstract void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e);
        public abstract void OnMouseUp(DrawingCanvas drawingCanvas, MouseButtonEventArgs e);
        public abstract void SetCursor(DrawingCanvas drawingCanvas);
    }

    /// <summary>
    /// The tool that created a shape treats the canvas's last item as that shape.
    /// </summary>
    public abstract class ToolObject : ToolClass
    {
        public override void OnMouseUp(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            if (drawingCanvas.Count > 0)
            {
                // Normalized before the history copy is taken, so undo and redo store upright
                // edges.
                drawingCanvas[drawingCanvas.Count - 1].NormalizeRect();
                drawingCanvas.AddCommandToHistory(new DrawApp.SingleObjectCommand(drawingCanvas[drawingCanvas.Count - 1]));
            }
            OnMouseUpCommonOps(drawingCanvas);
        }

        public static void OnMouseUpCommonOps(DrawingCanvas drawingCanvas)
        {
            drawingCanvas.Tool = ToolType.Pointer;
            drawingCanvas.Cursor = Definitions.defaultCursor;
            drawingCanvas.ReleaseMouseCapture();
        }

        protected static void AddNewObject(DrawingCanvas drawingCanvas, TBasicObject o)
        {
            HelperFunctions.UnselectAll(drawingCanvas);
            o.SelectedState = TSelected.isSelected;
            // Clipped to the canvas size at creation time.
            o.Clip = new RectangleGeometry(new System.Windows.Rect(0, 0, drawingCanvas.ActualWidth, drawingCanvas.ActualHeight));
            drawingCanvas.GraphicsList.Add(o);
            // Capture keeps move and up events coming while the pointer leaves the canvas.
            bool ok = drawingCanvas.CaptureMouse();
        }

        public override void SetCursor(DrawingCanvas drawingCanvas)
        {
            drawingCanvas.Cursor = this.ToolCursor;
        }
    }
}
