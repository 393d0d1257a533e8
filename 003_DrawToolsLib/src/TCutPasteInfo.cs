using System.Windows;
using Utilities;

namespace DrawToolsLib
{
    // *** Cut-paste buffers keep the following info
    public class TCutPasteInfo
    {
        public TBasicObjects objects;
        TFontStore fontStore;

        public TCutPasteInfo()
        {
            objects = new TBasicObjects();
            fontStore = new TFontStore();
        }

        public int NumberOfObjects { get { return objects.NumberOfObjects; } }

        /// <summary>
        /// Copies selected objects to cut-paste buffer. Also copies fonts. Replaces existing contents if
        ///     so requested.
        /// </summary>
        /// <param name="_fromObjects">Objects from which to copy</param>
        /// <param name="_replaceObjects">True to replace existing objects in cut-paste buffer</param>
        public void CopySelectedObjects(TBasicObjects _fromObjects, bool _replaceObjects)
        {
            // *** First make shallow copy of all selected objects in selection list
            TBasicObjects copyOfSelectedObjects = new TBasicObjects();
            copyOfSelectedObjects.ShallowCopySelectedObjects(_fromObjects);
            // When nothing is selected, the buffer is left unchanged, even if replacement was
            // requested.
            if (!(copyOfSelectedObjects.NumberOfObjects > 0)) return; // *** Just to be sure

            if (_replaceObjects) globals.cutPasteBuffer.objects.DeleteObjects();    // *** Delete

            // This adds to the buffer unless it was cleared above, so appending copies accumulates
            // objects (TBasicObjects.DeepDeepCopy would clear it first).
            foreach (TBasicObject obj in copyOfSelectedObjects)
                globals.cutPasteBuffer.objects.Add(obj.DeepDeepCopyOf());

            // *** Replace fonts in object contents with fonts in globals.cutPasteBuffer
            globals.cutPasteBuffer.objects.ReplaceFontStore(globals.cutPasteBuffer.fontStore);

        }
    }
}
