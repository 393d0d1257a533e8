using System;
using System.Windows;
using System.Windows.Input;
using DrawToolsLib;
using DrawToolsLib.Properties;

namespace DrawApp
{
    class EllipseTool : FillableTool
    {
        public EllipseTool(Boolean filled)
        {
            FillShape = filled;
            var stream = new System.IO.MemoryStream(Resources.Ellipse);
            ToolCursor = new Cursor(stream);
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            Point point = e.GetPosition(drawingCanvas);
            TBaseObject bo = drawingCanvas.BaseObject;
            // Starts 1x1 at the click so the shape has a size before the first drag. FillableTool
            // then drags handle 5 (bottom-right).
            GraphicsEllipse ab = new GraphicsEllipse(
                point.X, point.Y,
                point.X + 1, point.Y + 1,
                bo.LineWidth,
                bo.ForegroundColor,
                bo.BackgroundColor,
                bo.ActualScale,
                FillShape);
            EllipseTool.AddNewObject(drawingCanvas, ab);
        }
    }
}
