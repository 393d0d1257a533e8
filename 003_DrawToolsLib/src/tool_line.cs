/*
 * Provides the line drawing tool for the canvas. A mouse press adds a new straight or curved line
 * at the grid-snapped press point, and dragging with the left button then moves handle 2 of the
 * canvas's last object to the snapped pointer position. The line takes its width, color and scale
 * from the canvas's base settings object.
 */
using System;
using DrawToolsLib;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Utilities;
using DrawToolsLib.Properties;

namespace DrawToolsLib
{
   internal class tool_line : ToolObject
   {
      // Attribute
      private GraphicsLine.TLineType m_lineToolType;
      //
      // Constructor
      public tool_line(GraphicsLine.TLineType typ)
      {
         LineToolType = typ;
         // The cursor image is chosen from the type given at construction and loaded from embedded
         // resources.
         if (typ == GraphicsLine.TLineType.curvedLine)
            ToolCursor = new Cursor(new MemoryStream(Resources.CurvedLine));
         else
            ToolCursor = new Cursor(new MemoryStream(Resources.Line));
      }
      //
   	// Attribute accessor
   	GraphicsLine.TLineType LineToolType
   	{
      	get { return m_lineToolType; }
      	set { m_lineToolType = value; }
   	}
   	//
   	public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
   	{
		// The line type comes from the canvas's current tool, not from LineToolType.
		GraphicsLine.TLineType lt = (drawingCanvas.Tool == ToolType.CurvedLine ? GraphicsLine.TLineType.curvedLine : GraphicsLine.TLineType.straightLine);
		TBaseObject bo = drawingCanvas.BaseObject;
      	Point pt = e.GetPosition(drawingCanvas);
        // The press point is snapped to the grid sizes in the base settings object.
        geom.SetToGrid(ref pt, bo.GridInfo.XGridSize, bo.GridInfo.YGridSize);
        // The second point starts one unit right and down from the first, so the new line has
        // nonzero length before the drag moves it.
        GraphicsLine gr = new GraphicsLine(TBasicObjectId.AllocateObjectId(),
                                             lt, pt,
                                             new Point(pt.X + 1.0, pt.Y + 1.0),
                                             bo.LineWidth,
                                             bo.ForegroundColor,
                                             Definitions.defaultRotationAngle,
                                             bo.ActualScale);
      	AddNewObject(drawingCanvas, gr);
   	}
   
   	public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e)
   	{
      	// Set the cursor
      	drawingCanvas.Cursor = ToolCursor;
      	if (e.LeftButton == MouseButtonState.Pressed)
      	{
          TBaseObject bo = drawingCanvas.BaseObject;
          Point pt = e.GetPosition(drawingCanvas);
          geom.SetToGrid(ref pt, bo.GridInfo.XGridSize, bo.GridInfo.YGridSize);
	 		    // Assumes the last object on the canvas is the line added on mouse down, and moves
	 		    // its handle 2 to the snapped pointer.
	 		    drawingCanvas[drawingCanvas.Count - 1].MoveHandleTo(pt, 2);
   		}
   	}
	}
}
