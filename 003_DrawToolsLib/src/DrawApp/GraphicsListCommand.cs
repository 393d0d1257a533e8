using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace DrawApp
{
    /// <summary>
    /// Records the stacking order as a list of object ids before and after a change, so undo and
    /// redo can reorder the existing objects.
    /// </summary>
    class GraphicsListCommand : DrawToolsLib.CommandBase
    {
        List<int> undoList;
        List<int> redoList;


        public GraphicsListCommand(DrawToolsLib.DrawingCanvas drawingCanvas)
        {
            // The order captured at construction becomes the undo state. SaveRedoState must be
            // called once the change is done.
            getIdList(drawingCanvas.GraphicsList, out undoList);
        }


        public void SaveRedoState(DrawToolsLib.DrawingCanvas drawingCanvas)
        {
            getIdList(drawingCanvas.GraphicsList, out redoList);
        }


        public override void Undo(DrawToolsLib.DrawingCanvas drawingCanvas)
        {
            removeAndReplaceWithNewObjects(drawingCanvas.GraphicsList, undoList);
        }


        public override void Redo(DrawToolsLib.DrawingCanvas drawingCanvas)
        {
            removeAndReplaceWithNewObjects(drawingCanvas.GraphicsList, redoList);
        }


        private static void getIdList(
            System.Windows.Media.VisualCollection gList, out List<int> idList)
        {
            idList = new List<int>();

            foreach (DrawToolsLib.TBasicObject myObject in gList)
            {
                idList.Add(myObject.ObjectId.Id);
            }
        }


        /// <summary>
        /// Listed objects are removed and appended in list order, so the last id ends up on top.
        /// Unlisted objects keep their relative order below them, and ids with no matching object
        /// are skipped.
        /// </summary>
        private static void removeAndReplaceWithNewObjects(
            System.Windows.Media.VisualCollection gList, List<int> oldIdList)
        {
            List<DrawToolsLib.TBasicObject> newList = new List<DrawToolsLib.TBasicObject>();

            foreach(int oldId in oldIdList)
            {
                DrawToolsLib.TBasicObject matchingObject = null;

                foreach(DrawToolsLib.TBasicObject myObject in gList)
                {
                    if(myObject.ObjectId.Id == oldId)
                    {
                        matchingObject = myObject;
                        break;
                    }
                }

                if (null != matchingObject)
                {
                    newList.Add(matchingObject);
                    // Removal happens after the inner loop has exited, so the collection is never
                    // changed while it is being enumerated.
                    gList.Remove(matchingObject);
                }
            }

            // For example, the list 3,1,2 applied to objects 1,2,3,4 gives the order 4,3,1,2.
            foreach(DrawToolsLib.TBasicObject myObject in newList)
            {
                int indexOfAddedVisual = gList.Add(myObject);
            }
        }


        [System.Diagnostics.Conditional("DEBUG")]
        private static void printThisIdList(List<int> gList, string title)
        {
            System.Diagnostics.Trace.WriteLine("");
            System.Diagnostics.Trace.WriteLine(title);
            System.Diagnostics.Trace.WriteLine("");

            string printStr = "";

            foreach(int idStored in gList)
            {
                printStr += idStored.ToString(
                    System.Globalization.CultureInfo.InvariantCulture);
                printStr += " ";
            }

            System.Diagnostics.Trace.WriteLine(printStr);
        }

    }
}
