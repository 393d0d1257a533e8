namespace DrawToolsLib
{
    /// <summary>
    /// Command that adds and removes multiple objects
    /// </summary>
    public class CommandAddAndRemoveMultiple : CommandBase
    {
        /// <summary>
        /// Snapshots of the shapes this action added and removed, kept apart from the live canvas
        /// so later edits to those shapes do not change what undo and redo restore.
        /// </summary>
        TBasicObjects addObjects, removeObjects;         //Objects to add and remove

        public CommandAddAndRemoveMultiple(TBasicObjects addObjects, TBasicObjects removeObjects)
        {
            this.addObjects = new TBasicObjects();
            this.removeObjects = new TBasicObjects();
            
            // Deep copies are taken so that the caller's collections and the shapes inside them
            // can be changed afterwards without affecting this command.
            this.addObjects.DeepDeepCopy(addObjects);
            this.removeObjects.DeepDeepCopy(removeObjects);
        }


        //Undo reverses add and remove functionality
        public override void Undo(DrawingCanvas drawingCanvas)
        {
            TBasicObjects foundObjects;

            TBasicObjects objects = drawingCanvas.BasicObjects;
            // The stored copies are not the canvas instances, so the matching live objects must be
            // looked up before they can be removed.
            objects.FindObjects(addObjects, out foundObjects);
            foreach (TBasicObject b in foundObjects)            //Remove objects added by command
            {
                drawingCanvas.GraphicsList.Remove(b);
            }

            foreach (TBasicObject b in removeObjects)
            {
                // A fresh copy is added each time so the stored snapshot never becomes a live
                // canvas object and can be reused on later redo or undo.
                TBasicObject newobject = b.CopyOf();
                drawingCanvas.GraphicsList.Add(newobject);    //Add back objects removed by command
            }

            drawingCanvas.RefreshClip();                             //Reset clip
        }
        
        //Redo add and remove command
        public override void Redo(DrawingCanvas drawingCanvas)
        {
            // The selection is cleared first so that no removed shape stays selected.
            HelperFunctions.UnselectAll(drawingCanvas);

            TBasicObjects foundObjects;

            TBasicObjects objects = drawingCanvas.BasicObjects;
            objects.FindObjects(removeObjects, out foundObjects);
            foreach (TBasicObject b in foundObjects)          //Remove objects removed by command
            {
                drawingCanvas.GraphicsList.Remove(b);
            }


            foreach (TBasicObject b in addObjects)
            {
                drawingCanvas.GraphicsList.Add(b.CopyOf());   //Add objects added by command
            }

            drawingCanvas.RefreshClip();                            //Reset clip
        }
    }
}
