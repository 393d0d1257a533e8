/*
 * A drawing tool that, on mouse down, makes a filled or unfilled GraphicsRectangle at the click
 * point and passes it to ToolObject.AddNewObject; the constructor builds the tool's cursor from
 * resource bytes.
 */
using System.Windows;
using System.Windows.Input;
using A;
using DrawToolsLib.Properties;

namespace DrawToolsLib
{
    internal class RectangleTool : DrawApp.FillableTool
    {
        public RectangleTool(bool rectangleOption) {
            // FillShape is passed to every rectangle this tool makes.
            FillShape = rectangleOption;
            var ms = new System.IO.MemoryStream(Resources.Rectangle);
            ToolCursor = new Cursor(ms);
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            Point position = e.GetPosition(drawingCanvas);
            TBaseObject baseObject = drawingCanvas.BaseObject;

            // The rectangle starts 1 unit wide and high at the click. Line width, colours and
            // scale come from the canvas's base object.
            GraphicsRectangle newObject = new GraphicsRectangle(position.X,
                  position.Y,
                  position.X + 1,
                  position.Y + 1,
                  baseObject.LineWidth,
                  baseObject.ForegroundColor,
                  baseObject.BackgroundColor,
                  baseObject.ActualScale, FillShape);

            ToolObject.AddNewObject(drawingCanvas, newObject);
        }
    }
}
