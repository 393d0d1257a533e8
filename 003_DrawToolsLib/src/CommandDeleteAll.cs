using DrawToolsLib;
using System.Collections.Generic;
using System.Windows;
using Utilities;

namespace DrawToolsLib
{
    // *** Removes all drawn objects; undo restores copies of them
    internal class CommandDeleteAll : CommandBase
    {
        private readonly List<TBasicObject> list;

        /// <summary>
        /// The snapshot is taken when the command is built, so it must be created before the list
        /// is cleared; later edits to the drawing are not captured.
        /// </summary>
        public CommandDeleteAll(DrawingCanvas drawingCanvas)
        {
            list = new List<TBasicObject>();

            foreach (TBasicObject drawnObject in drawingCanvas.GraphicsList)
            {
                // The base object (document settings) stays on the canvas and is not part of the command.
                if (drawnObject.ObjectType == TObjectTypeEnum.baseObject) continue;
                list.Add(drawnObject.CopyOf());
            }
        }
        public override void Undo(DrawingCanvas drawingCanvas)
        {
            foreach (TBasicObject drawnObject in list)
            {
                // Each undo adds fresh copies, so repeated undo and redo cycles never share object
                // instances with the stored snapshot.
                drawingCanvas.GraphicsList.Add(drawnObject.CopyOf());
            }
            drawingCanvas.RefreshClip();
        }

        public override void Redo(DrawingCanvas drawingCanvas)
        {
            for (int i = drawingCanvas.GraphicsList.Count - 1; i >= 0; i--)
                if (((TBasicObject)drawingCanvas.GraphicsList[i]).ObjectType != TObjectTypeEnum.baseObject)
                    drawingCanvas.GraphicsList.RemoveAt(i);
        }
    }
}
