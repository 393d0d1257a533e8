using System;
using System.Windows.Documents;
using System.Diagnostics;
using System.Collections.Generic;
using Utilities;
using A;

namespace DrawToolsLib
{
    /// <summary>
    /// Undoable deletion of the selected parts, keeping copies and their original list positions.
    /// </summary>
    class CommandDelete : CommandBase
    {
        private List<TBasicObject> deletedObjects;

        private List<int> deletedIndexes;

        public CommandDelete(DrawingCanvas drawingCanvas)
        {
            this.deletedObjects = new List<TBasicObject>();
            this.deletedIndexes = new List<int>();
            for (int i = 0; i < drawingCanvas.GraphicsList.Count; i++)
            {
                TBasicObject tBasicObject = drawingCanvas.GraphicsList[i] as TBasicObject;
                if (tBasicObject == null)
                {
                    continue;
                }
                // The base object is never deleted even when it is selected.
                if (tBasicObject.ObjectType == TObjectTypeEnum.baseObject)
                {
                    continue;
                }
                if (tBasicObject.IsSelected)
                {
                    // A copy is stored so that later edits to the live object do not change what
                    // Undo restores.
                    TBasicObject item = tBasicObject.CopyOf();
                    this.deletedObjects.Add(item);
                    this.deletedIndexes.Add(i);
                }
            }
        }

        /// <summary>
        /// Indexes were recorded in ascending order, so inserting in that order puts each part back
        /// at its old position. An index beyond the current list is appended instead.
        /// </summary>
        public override void Undo(DrawingCanvas drawingCanvas)
        {
            int num = 0;
            foreach (TBasicObject current in this.deletedObjects)
            {
                int num2 = this.deletedIndexes[num];
                if (num2 >= 0 && num2 <= drawingCanvas.GraphicsList.Count)
                {
                    drawingCanvas.GraphicsList.Insert(num2, current.CopyOf());
                }
                else
                {
                    drawingCanvas.GraphicsList.Add(current.CopyOf());
                    Trace.WriteLine(FD.B(3944));
                }
                num++;
            }
            drawingCanvas.RefreshClip();
        }

        /// <summary>
        /// Matches parts by ObjectId, not reference, because Undo inserted copies. Walking
        /// backwards keeps RemoveAt from shifting indices that have not been visited yet.
        /// </summary>
        public override void Redo(DrawingCanvas drawingCanvas)
        {
            int count = drawingCanvas.GraphicsList.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                bool flag = false;
                TBasicObject tBasicObject = (TBasicObject)drawingCanvas.GraphicsList[i];
                foreach (TBasicObject current in this.deletedObjects)
                {
                    if (current.ObjectId == tBasicObject.ObjectId)
                    {
                        flag = true;
                        break;
                    }
                }
                if (flag)
                {
                    drawingCanvas.GraphicsList.RemoveAt(i);
                }
            }
        }
    }
}
