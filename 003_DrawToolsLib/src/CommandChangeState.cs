using System.Collections.Generic;
using System.Windows.Media;

namespace DrawToolsLib
{
    /// <summary>
    /// Records the state of the selected objects on the canvas before and after an event.
    /// Two lists are stored, one before and one after the event, the latter can only be stored later
    /// in time, since we don't know what the new state is until the event has happened.
    /// DrawingCanvas.onUndo is the event triggered by an Undo button press, during which the state
    /// of the canvas is returned to before the event.  DrawingCanvas.onRedo is the event triggered
    /// by a Redo button press, and the state of the canvas is set to after the event.
    /// </summary>
    public class CommandChangeState : CommandBase
    {
        public List<TBasicObject> listBefore;
        public List<TBasicObject> listAfter;

        /// <summary>
        /// Construct this before the edit, so the selection is captured in its prior state.
        /// </summary>
        public CommandChangeState(DrawingCanvas drawingCanvas)
        {
            StoreSelectedObjects(drawingCanvas.GraphicsList, ref listBefore);
        }

        /// <summary>
        /// Call this after the edit. Until it is called, listAfter is null and Redo throws on a
        /// non-empty canvas.
        /// </summary>
        public void NewState(DrawingCanvas drawingCanvas)
        {
            StoreSelectedObjects(drawingCanvas.GraphicsList, ref listAfter);
        }
        public override void Undo(DrawingCanvas drawingCanvas)
        {
            ReplaceState(drawingCanvas.GraphicsList, listBefore);
            drawingCanvas.RefreshClip();
        }

        /// <summary>
        /// Set the changed objects to after the change.
        /// Replace any objects that are the same.
        /// </summary>
        public override void Redo(DrawingCanvas drawingCanvas)
        {
            ReplaceState(drawingCanvas.GraphicsList, listAfter);
            drawingCanvas.RefreshClip();
        }

        /// <summary>
        /// Objects are matched by ObjectId. Canvas objects with no match in the snapshot are left
        /// alone. Snapshot objects no longer on the canvas are not re-added.
        /// </summary>
        private static void ReplaceState(VisualCollection graphicsList, List<TBasicObject> snapshot)
        {
            for (int index = 0; index < graphicsList.Count; ++index)
            {

                TBasicObject match = null;
                foreach (TBasicObject snapshotObj in snapshot)
                {
                    if (snapshotObj.ObjectId == ((TBasicObject)graphicsList[index]).ObjectId)
                    {
                        match = snapshotObj;
                        break;
                    }
                }
                if (match != null)
                {
                    graphicsList.RemoveAt(index);
                    // Inserting at the same index keeps the drawing order. A copy is inserted so
                    // the snapshot stays intact for repeated Undo and Redo.
                    graphicsList.Insert(index, match.CopyOf());
                }
            }
        }

        private static void StoreSelectedObjects(VisualCollection graphicsList, ref List<TBasicObject> snapshot)
        {
            // Each call replaces the list. The stored items are copies, so later edits on the
            // canvas do not alter the snapshot.
            snapshot = new List<TBasicObject>();

            foreach (TBasicObject o in graphicsList)
            {
                if (o.SelectedState == TSelected.isSelected)
                {
                    snapshot.Add(o.CopyOf());
                }
            }
        }
    }
}
