using System;
using System.Windows;
using DrawToolsLib;
using System.Windows.Input;

namespace DrawApp
{
    abstract class FillableTool : ToolObject
    {
        protected Boolean FillShape { get; set; }

        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e)
        {
            drawingCanvas.Cursor = this.ToolCursor;
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                if (drawingCanvas.IsMouseCaptured)
                {
                    if (drawingCanvas.Count > 0)
                    {
                        // Handle 5 is the bottom-right corner, so it follows the pointer. Dragging
                        // up or left inverts the edges until mouse-up normalizes them.
                        drawingCanvas[drawingCanvas.Count - 1].MoveHandleTo(e.GetPosition(drawingCanvas), 5);
                    }
                }
            }
        }

    }
    
}
