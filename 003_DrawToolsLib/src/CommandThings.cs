using DrawToolsLib;

namespace DrawToolsLib
{
    public abstract class CommandBase
    {
        public abstract void Undo(DrawingCanvas drawingCanvas);
        public abstract void Redo(DrawingCanvas drawingCanvas);
    }
}

namespace DrawApp
{
    /// <summary>
    /// Keeps a copy so later edits to the canvas object do not alter what redo restores.
    /// </summary>
    class SingleObjectCommand : CommandBase
    {
        private TBasicObject savedObject;
        public SingleObjectCommand(TBasicObject e)
        {
            savedObject = e.CopyOf();
        }

        /// <summary>
        /// Finds the object by ObjectId; if none matches, undo does nothing.
        /// </summary>
        public override void Undo(DrawingCanvas drawingCanvas)
        {
            TBasicObject match = null;
            foreach ( TBasicObject g in drawingCanvas.GraphicsList )
            {
                if (g.ObjectId == savedObject.ObjectId) { match = g; break; }
            }
            if(match != null)
                drawingCanvas.GraphicsList.Remove(match);
        }

        public override void Redo(DrawingCanvas drawingCanvas)
        {
            HelperFunctions.UnselectAll(drawingCanvas);
            // Adds a fresh copy each time so savedObject stays unchanged across repeated redo.
            drawingCanvas.GraphicsList.Add(savedObject.CopyOf());
            drawingCanvas.RefreshClip();
        }
    }

    class MultiObjectCommand : CommandBase
    {
        private TBasicObjects savedObjects;
        public MultiObjectCommand(TBasicObjects e)
        {
            savedObjects = new TBasicObjects();
            savedObjects.DeepDeepCopy(e);
        }
        public override void Undo(DrawingCanvas drawingCanvas)
        {
            // Matches are gathered first and removed in a second pass. Saved objects with no match
            // are skipped.
            TBasicObjects t = new TBasicObjects();
            TBasicObjects b = drawingCanvas.BasicObjects;
            foreach (TBasicObject e in savedObjects)
            {
                TBasicObject f  = b.FindObject(e.ObjectId);
                if (f != null)
                {
                    t.Add(f);
                }
            }
            foreach (TBasicObject f in t)
                drawingCanvas.GraphicsList.Remove(f);
        }

        public override void Redo(DrawingCanvas drawingCanvas)
        {
            HelperFunctions.UnselectAll(drawingCanvas);
            foreach (TBasicObject o in savedObjects)
                drawingCanvas.GraphicsList.Add(o.CopyOf());
            drawingCanvas.RefreshClip();
        }
    }
}
