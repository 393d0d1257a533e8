/*
 * Holds an ordered, index-based list of drawing objects and applies collection-wide operations to
 * them: moving, rotating, scaling, selecting, font changes, drawing and hit testing are each
 * passed on to every member in list order. The Shallow copy methods put the same object instances
 * into this list, while the Deep copy methods make new objects through each object's CopyOf or
 * DeepDeepCopyOf. Every copy method except ShallowCopyAppend clears this list first. Lookups go by
 * reference, by type, by selection state or by object id, and RemoveObjectIdGaps renumbers ids so
 * they run without holes. Indices run from FirstIndex (0) to LastIndex, which is -1 when the list
 * is empty, so index loops over an empty list do not run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Utilities;

namespace DrawToolsLib
{
    public class TBasicObjects : System.Collections.IEnumerable
    {
        /// <summary>
        /// Untyped list of object references; entries are cast back to TBasicObject on read, so
        /// anything stored here must be a TBasicObject or null.
        /// </summary>
        private System.Collections.ArrayList
        fObjects;

        public TBasicObjects()
        {
            fObjects = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Pre-sizes the list with null slots, e.g. entries = 3 gives indices 0..2 holding null, to
        /// be filled through the indexer; the per-object methods here call into each entry, so
        /// every slot must be set before they run.
        /// </summary>
        public TBasicObjects(int entries)
        {
            fObjects = new System.Collections.ArrayList(entries);

            for (int i = 1; i <= entries; i++)
            {
                int index = fObjects.Add(null);
            }
        }

        /// <summary>
        /// Copy constructor: the new list holds copies made by DeepCopy, not the other collection's
        /// objects.
        /// </summary>
        public TBasicObjects(TBasicObjects otherObjects)
        {
            fObjects = new System.Collections.ArrayList();
            this.DeepCopy(otherObjects);
        }

        #region class properties

        public int FirstIndex
        {
            get {return 0;}
        }

        public int LastIndex
        {
            // Is -1 on an empty list, which makes every FirstIndex..LastIndex loop run zero times.
            get { return FirstIndex + NumberOfObjects - 1; }
        }

        public int NumberOfObjects
        {
            // A null list counts as empty.
            get { return (fObjects == null) ? 0 : fObjects.Count; }
        }

        public TBasicObject this[int i]
        {
            // No range check beyond the ArrayList's own, so an out-of-range index throws from the
            // list.
            get { return (TBasicObject)fObjects[i]; }
            set { fObjects[i] = value; }
        }

        #endregion class properties

        #region class methods

        public void Add(TBasicObject obj)
        {
            int index = fObjects.Add(obj);
        }

        /// <summary>
        /// An index at or past the end appends instead, e.g. AddAt(obj, 10) on a 3-item list puts
        /// obj at index 3; otherwise obj takes beforeIndex and later items shift up by one.
        /// </summary>
        public void AddAt(TBasicObject obj, int beforeIndex)
        {
            if (beforeIndex >= fObjects.Count)
                this.Add(obj);
            else
                this.fObjects.Insert(index: beforeIndex, value: obj);
        }

        public void AddDelta(double dx, double dy)
        {
            foreach (TBasicObject obj in fObjects)
                obj.AddDelta(dx, dy);
        }

        /// <summary>
        /// Passes delta and minId unchanged to every object; RemoveObjectIdGaps uses it to shift
        /// ids down after a gap.
        /// </summary>
        public void AddObjectIdDelta(int delta, int minId)
        {
            foreach (TBasicObject obj in fObjects)
                obj.AddObjectIdDelta(delta, minId);
        }

        public Rect BoundingBoxOf()
        {
            // No filter: nilObject as the excluded type excludes nothing.
            Rect r = BoundingBoxOf(false, TObjectTypeEnum.nilObject);
            return r;
        }

        /// <summary>
        /// Grows a rectangle over each object's Bounds with EnclosingBoundingBox, starting from a
        /// rectangle at the origin with nilRect's size. Unselected objects are skipped when
        /// useOnlySelectedObjects is true, and objects of excludeObjType are skipped unless it is
        /// nilObject. If every object is skipped, the starting rectangle is returned.
        /// </summary>
        public Rect BoundingBoxOf(bool useOnlySelectedObjects,
                                  TObjectTypeEnum excludeObjType)
        {
            Rect r, retRect;

            retRect = new Rect(Utilities.geom.nilRect.Size);

            foreach ( TBasicObject obj in fObjects )
            {
                if (useOnlySelectedObjects && !obj.IsSelected) continue;
                if (excludeObjType != TObjectTypeEnum.nilObject &&
                    excludeObjType == obj.ObjectType) continue;

                r = obj.Bounds;

                retRect = Utilities.geom.EnclosingBoundingBox(retRect, r);
            }

            return retRect;
        }

        /// <summary>
        /// Compares with TBasicObject's == operator; the first match ends the scan.
        /// </summary>
        public bool ContainsObject(TBasicObject _object)
        {
            foreach (TBasicObject o in fObjects)
                if (o == _object) return true;

            return false;
        }

        public bool ContainsObjectOfType(TObjectTypeEnum objectType)
        {
            foreach (TBasicObject o in fObjects)
                if (o.ObjectType == objectType) return true;

            return false;
        }

        public int CountObjects(TObjectTypeEnum withObjectType)
        {
            int numDraw = 0;

            foreach (TBasicObject obj in fObjects)
            {
                if (obj.ObjectType == withObjectType) numDraw++;
            }

            return numDraw;
        }

        public int CountSelected()
        {
            int num = 0;

            foreach (TBasicObject o in fObjects)
            {
                if (o.IsSelected) {num++;}
            }

            return num;
        }

        /// <summary>
        /// Each child of vc is cast to TBasicObject, so a child of any other type throws
        /// InvalidCastException.
        /// </summary>
        public static int CountSelected(VisualCollection vc)
        {
            int num = 0;

            foreach (TBasicObject o in vc)
            {
                if (o.IsSelected) { num++; }
            }

            return num;
        }

        /// <summary>
        /// Clears this list first, then appends CopyOf of each source object in source order; the
        /// source is left unchanged.
        /// </summary>
        public void DeepCopy(TBasicObjects _from)
        {
            Flush();
            TBasicObject obj;

            foreach (TBasicObject fromObj in _from.fObjects)
            {
                obj = fromObj.CopyOf();
                this.Add(obj);
            }
        }

        /// <summary>
        /// Copies only the overlap of startIndex..endIndex with the source range, e.g. start -2 and
        /// end 10 on a 4-item source copy indices 0..3; an empty source or an empty overlap leaves
        /// this list empty.
        /// </summary>
        public void DeepCopy(TBasicObjects _from, int startIndex, int endIndex)
        {
            Flush();

            if (_from.NumberOfObjects <= 0) return;

            int firstIndex = Math.Max(startIndex, _from.FirstIndex);
            int lastIndex = Math.Min(endIndex, _from.LastIndex);

            for (int i = firstIndex; i <= lastIndex; i++)
            {
                TBasicObject fromObj, obj;

                fromObj = _from[i];
                obj = fromObj.CopyOf();
                this.Add(obj);
            }
        }

        public void DeepDeepCopy(TBasicObjects _from)
        {
            this.DeepDeepCopy(_from, false);
        }

        /// <summary>
        /// Walks the source through its enumerator and appends DeepDeepCopyOf of each object, or of
        /// the selected ones only when _copyOnlySelected is true; this list is cleared first.
        /// </summary>
        public void DeepDeepCopy(TBasicObjects _from, bool _copyOnlySelected)
        {
            Flush();

            TBasicObject obj;
            foreach (TBasicObject fromObj in _from)
            {
                bool shouldCopy = _copyOnlySelected ? fromObj.IsSelected : true;
                if (!shouldCopy) continue;

                obj = fromObj.DeepDeepCopyOf();
                this.Add(obj);
            }
        }

        public void DeleteObjects()
        {
            Flush();
        }

        public void Detach(int index)
        {
            // An index outside FirstIndex..LastIndex is ignored rather than thrown.
            if (index >= FirstIndex && index <= LastIndex) {
                fObjects.RemoveAt(index);
            }
        }

        /// <summary>
        /// Removes each listed object found here and returns the index of the first removal, or -1
        /// if none was found. Each search resumes at the index just vacated, which now holds the
        /// item that followed, and FindObject wraps around, so objects listed in this collection's
        /// order are found at once and any other order still works. Example: with A,B,C,D,
        /// detaching B then C removes B at 1; C has moved to 1 and is found immediately; the result
        /// is 1.
        /// </summary>
        public int Detach(TBasicObjects objectsToDetach)
        {
            bool found;
            int fromIndex = 0;
            int firstFoundIndex = -1;
            bool gotFirstFoundIndex = false;

            foreach (TBasicObject obj in objectsToDetach.fObjects)
            {
                int index = this.FindObject(obj, out found, fromIndex);

                if (found)
                {
                    this.Detach(index);
                    fromIndex = index;

                    if (!gotFirstFoundIndex)
                    {
                        firstFoundIndex = index;
                        gotFirstFoundIndex = true;
                    }
                }
            }
            return firstFoundIndex;
        }

        public void Draw(DrawingContext dc)
        {
            foreach (TBasicObject obj in fObjects)
            {
                obj.Draw(dc);
            }
        }

        /// <summary>
        /// Searches from startIndex to the end, then wraps to scan FirstIndex up to startIndex, so
        /// every slot is checked once; a startIndex past LastIndex starts at FirstIndex. Returns 0
        /// with found false when absent, so callers must test found, since 0 is also a valid index.
        /// </summary>
        public int FindObject(TBasicObject obj, out bool found, int startIndex)
        {
            int p;

            int start = (startIndex <= LastIndex) ? startIndex : FirstIndex;

            for (p = start; p <= LastIndex; p++)
            {
                TBasicObject o = this[p];

                if ( obj == o)
                {
                    found = true;
                    return p;
                }
            }

            for (p = FirstIndex; p < start; p++)
            {
                TBasicObject o = this[p];

                if ( obj == o)
                {
                    found = true;
                    return p;
                }
            }

            found = false;
            return 0;
        }

        public TBasicObject FindObject(TBasicObjectId _id)
        {
            // TBasicObjectId's == compares Id values, so an equal id held in a different instance
            // still matches; the first match is returned, or null.
            foreach (TBasicObject o in fObjects)
                if (o.ObjectId == _id) return o;

            return null;
        }

        public void FindObjects(TObjectTypeEnum withObjectType,
                                out TBasicObjects foundObjects)
        {
            foundObjects = new TBasicObjects();

            foreach (TBasicObject obj in fObjects)
            {
                if (obj.ObjectType == withObjectType)
                {
                    foundObjects.Add(obj);
                }
            }
        }

        /// <summary>
        /// For each object in _otherObjects, adds this collection's object with the same id; the
        /// result holds objects from this list, not from _otherObjects, and ids with no match are
        /// skipped.
        /// </summary>
        public void FindObjects(TBasicObjects _otherObjects,
                                out TBasicObjects _foundObjects)
        {
            _foundObjects = new TBasicObjects();

            foreach (TBasicObject otherObj in _otherObjects)
            {
                TBasicObjectId id = otherObj.ObjectId;

                TBasicObject foundObj = this.FindObject(id);
                if (foundObj != null)
                {
                    _foundObjects.Add(foundObj);
                }
            }
        }

        public TBasicObject FirstObject()
        {
            // Null on an empty list instead of throwing.
            return (NumberOfObjects > 0) ? this[FirstIndex] : null;
        }

        /// <summary>
        /// Returns -1 when nothing is selected; FirstSelectedObject and HasSelectedObject treat any
        /// value below FirstIndex as none.
        /// </summary>
        public int FirstSelectedIndex()
        {
            for (int index = FirstIndex; index <= LastIndex; index++)
            {
                TBasicObject obj = this[index];
                if (obj.IsSelected) return index;
            }

            return -1;
        }

        public TBasicObject FirstSelectedObject()
        {
            TBasicObject obj = null;
            int index = this.FirstSelectedIndex();

            if (index >= this.FirstIndex)
            {
                obj = this[index];
            }

            return obj;
        }

        public void Flush()
        {
            fObjects.Clear();
        }

        public bool HasSelectedObject()
        {
            int index = FirstSelectedIndex();
            bool retf = (index >= FirstIndex);

            return retf;
        }

        /// <summary>
        /// Returns the nearObject reported by the first object in list order whose test gives
        /// NearObject; later objects are not tested. Null when none is near.
        /// </summary>
        public TBasicObject IsNear(Point point)
        {
            TNearResults nearResults;

            foreach (TBasicObject o in fObjects)
            {
                o.IsNear(point, out nearResults);

                if (nearResults.testResult == TNearType.NearObject)
                {
                    return nearResults.nearObject;
                }
            }
            return null;
        }

        /// <summary>
        /// Same first-match scan, but gives back the list index; index is 0 when nothing is near,
        /// so the return value must be checked.
        /// </summary>
        public bool IsNear(Point point, out int index)
        {
            TNearResults nearResults;

            for (int i = FirstIndex; i <= LastIndex; i++)
            {
                TBasicObject o = this[i];

                o.IsNear(point, out nearResults);

                if (nearResults.testResult == TNearType.NearObject)
                {
                    index = i;
                    return true;
                }
            }
            index = 0;
            return false;
        }

        /// <summary>
        /// Among all objects whose test reports near, keeps the result whose SmallestObjectPart has
        /// the least bounding-box area. The first near result is always taken because the start
        /// value is NotNear; after that, only a strictly smaller area replaces it, so ties keep the
        /// earlier object. Example: areas 50, 20, 20 keep the second. With nothing near, a NotNear
        /// result with null parts is returned.
        /// </summary>
        public void IsNearSmallest(Point point, out TNearResults nearResults)
        {
            TBasicObject smallestObject;
            double smallestArea = 0;
            TNearResults smallestResults = new TNearResults();
            TNearResults nearResult;

            smallestResults.Set(TNearType.NotNear, null, null);

            foreach (TBasicObject obj in fObjects)
            {
                obj.IsNear(point, out nearResult);
                if (nearResult.IsNear)
                {
                    smallestObject = nearResult.SmallestObjectPart;
                    double area = smallestObject.BoundingBoxArea();

                    if (!smallestResults.IsNear ||
                        area < smallestArea) {
                        smallestResults = nearResult;
                        smallestArea = area;
                    }
                }
            }
            nearResults = smallestResults;
        }

        /// <summary>
        /// Runs the callback on each object in list order; the callback must not add or remove
        /// objects in this list, since ArrayList enumeration throws if the list changes.
        /// </summary>
        public void ProcessObjects(ProcessRoutine _processRoutine)
        {
            foreach (TBasicObject obj in fObjects)
            {
                _processRoutine(obj);
            }
        }

        /// <summary>
        /// Renumbers object ids so they form an unbroken run, one gap per pass. Each pass gathers
        /// all ids, drops -1 (the nil id), and marks a table slot 1 for each id present. It finds
        /// the lowest 0 slot, scans to the next present id, and calls AddObjectIdDelta with a
        /// negative delta equal to the gap length and lastGap as minId, then starts over. Example:
        /// ids 0, 1, 4 give table 1,1,0,0,1; gap 2..3, delta -2, minId 3. The loop ends when a pass
        /// finds no gap.
        /// </summary>
        public void RemoveObjectIdGaps()
        {
            Utilities.TSimpleArray<int> ids = TSimpleArraySupport.IntDefaultArray();
            Utilities.TSimpleArray<int> table = TSimpleArraySupport.IntDefaultArray();
            bool needs_testing = true;

            while (needs_testing)
            {
                int i;
                ids.Flush();
                table.Flush();
                ViewObjectIds(ref ids);
                ids.RemoveAll(-1);

                for (i = ids.FirstIndex; i <= ids.LastIndex; i++)
                {
                    int ind = ids[i];

                    // Grows the table so slot ind can be written; 0 marks an id as absent.
                    if (ind > table.LastIndex) table.Extend(ind + 1, 0);
                    table[ind] = 1;
                }

                bool closedGap = false;

                // Stops before the last slot, since a gap needs a present id after it; closedGap
                // ends the scan after the first repair.
                for (i = table.FirstIndex; i < table.LastIndex && !closedGap; i++)
                {
                    if (table[i] == 0)
                    {
                        int firstGap = i, currIndex;

                        for (currIndex = i + 1; currIndex <= table.LastIndex; currIndex++)
                        {
                            if (table[currIndex] != 0)
                            {
                                int lastGap = currIndex - 1;
                                int delta = -(lastGap - firstGap + 1);

                                AddObjectIdDelta(delta, lastGap);
                                closedGap = true; // ID's will be reviewed again
                                break;
                            }
                        }
                    }
                }

                if (!closedGap)
                {
                    needs_testing = false; // there are no gaps
                }
            }
        }

        public void ReplaceFontStore(TFontStore newFontStore)
        {
            foreach (TBasicObject obj in fObjects)
            {
                obj.ReplaceFontStore(newFontStore);
            }
        }

        public void ResetBounds()
        {
            foreach (TBasicObject obj in fObjects)
            {
                obj.ResetBounds();
            }
        }

        /// <summary>
        /// Swaps pairs from both ends toward the middle; e.g. 5 items swap 0 with 4 and 1 with 3,
        /// leaving 2 in place.
        /// </summary>
        public void ReverseOrder()
        {
            for (int i = FirstIndex, j = LastIndex; i < j; i++, j--)
            {
                TBasicObject obj;

                obj = this[i];
                this[i] = this[j];
                this[j] = obj;
            }
        }

        public void Rotate(Point origin, double sinNewAngle, double cosNewAngle)
        {
            foreach (TBasicObject obj in fObjects)
            {
                obj.Rotate(origin, sinNewAngle, cosNewAngle);
            }
        }

        public void RotateAndScale(Point origin,
                                   double deltaAngleInDegrees,
                                   double newScale, TRotateAdornments rotateAdornments)
        {
            foreach (TBasicObject obj in fObjects)
            {
                obj.RotateAndScale(origin, deltaAngleInDegrees, newScale, rotateAdornments);
            }
        }

        public void SetFont(int fontStoreIndex)
        {
            foreach (TBasicObject obj in fObjects)
            {
                obj.SetFont(fontStoreIndex);
            }
        }

        public void SetFontStoreRef(TFontStoreReference fontStoreRef)
        {
            foreach (TBasicObject obj in fObjects)
            {
                obj.SetFontStoreRef(fontStoreRef);
            }
        }

        public void SetIsHighlighted(bool _isHighlighted)
        {
            foreach (TBasicObject o in fObjects)
            {
                o.IsHighlighted = _isHighlighted;
            }
        }

        /// <summary>
        /// Sets ActualScale directly on every object, whereas the typed overload below calls
        /// SetScale only on objects of withObjType.
        /// </summary>
        public void SetScale(double newScale)
        {
            foreach (TBasicObject o in fObjects)
            {
                o.ActualScale = newScale;
            }
        }

        public void SetScale(TObjectTypeEnum withObjType, double newScale)
        {
            foreach (TBasicObject o in fObjects)
            {
                if (o.ObjectType == withObjType)
                {
                    o.SetScale(newScale);
                }
            }
        }

        public void SetSelected(TSelected _selected)
        {
            foreach (TBasicObject o in fObjects)
            {
                o.SelectedState = _selected;
            }
        }

        /// <summary>
        /// This list ends up holding the same object instances as _from, so a change to an object
        /// shows in both lists.
        /// </summary>
        public void ShallowCopy(TBasicObjects _from)
        {
            Flush();

            foreach (TBasicObject fromObj in _from.fObjects)
            {
                this.Add(fromObj);
            }
        }

        /// <summary>
        /// Same range clamping as the ranged DeepCopy, but the source objects themselves are added;
        /// the range comes first and the source last here.
        /// </summary>
        public void ShallowCopy(int startIndex, int endIndex, TBasicObjects _from)
        {
            Flush();

            if (_from.NumberOfObjects <= 0) return;

            int firstIndex = Math.Max(startIndex, _from.FirstIndex);
            int lastIndex = Math.Min(endIndex, _from.LastIndex);

            for (int i = firstIndex; i <= lastIndex; i++)
            {
                TBasicObject fromObj;

                fromObj = _from[i];
                this.Add(fromObj);
            }
        }

        /// <summary>
        /// When allowDuplicates is false, each object is looked up with ContainsObject before
        /// adding, a linear scan per object; duplicates within _from itself are dropped too,
        /// because an object added earlier is then found.
        /// </summary>
        public void ShallowCopyAppend(TBasicObjects _from, bool allowDuplicates)
        {
            foreach (TBasicObject obj in _from.fObjects)
            {
                if (allowDuplicates)
                {
                    this.Add(obj);
                }
                else
                {
                    bool contains = this.ContainsObject(obj);

                    if (!contains)
                    {
                        this.Add(obj);
                    }
                }
            }
        }

        /// <summary>
        /// Clears this list, then keeps references to the selected source objects only, in source
        /// order.
        /// </summary>
        public void ShallowCopySelectedObjects(TBasicObjects _from)
        {
            this.Flush();

            foreach (TBasicObject obj in _from.fObjects)
            {
                if (obj.IsSelected)
                {
                    this.Add(obj);
                }
            }
        }

        /// <summary>
        /// Static: each object in _objs receives the whole collection _objs.
        /// </summary>
        static public void UpdateConnectionLocations(TBasicObjects _objs)
        {
            foreach (TBasicObject obj in _objs)
            {
                obj.UpdateConnectionLocations(_objs);
            }
        }

        public void UpdateFontStore(TFontStore fontStore)
        {
            foreach (TBasicObject obj in fObjects)
            {
                obj.UpdateFontStore(fontStore);
            }
        }

        /// <summary>
        /// Hands the same array to each object in turn; it is not cleared here, so callers clear it
        /// first, as RemoveObjectIdGaps does.
        /// </summary>
        public void ViewObjectIds( ref TSimpleArray<int> ids )
        {
            foreach (TBasicObject obj in fObjects)
            {
                obj.ViewObjectIds(ref ids);
            }
        }

        #endregion class methods

        #region delegate methods

        // collections can be enumerated using "foreach"
        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration goes over the live list, not a copy, so adding or removing objects
            // during a foreach changes what is visited.
            return new TBasicObjectsEnum(fObjects);
        }

        /// <summary>
        /// Callback type for ProcessObjects, called once per object in list order.
        /// </summary>
        public delegate void ProcessRoutine(TBasicObject obj);

        #endregion delegate methods
    }

    // custom enumerator class
    public class TBasicObjectsEnum : System.Collections.IEnumerator
    {
        public System.Collections.ArrayList _objects;
        /// <summary>
        /// -1 means before the first element; MoveNext advances before testing, so the first call
        /// moves to 0.
        /// </summary>
        int position = -1;

        // constructed with ArrayList
        public TBasicObjectsEnum(System.Collections.ArrayList list)
        {
            // Stores the caller's list itself; no copy is made.
            _objects = list;
        }

        public bool MoveNext()
        {
            position++;
            // Returns false once position reaches Count; e.g. with 2 items the third call returns
            // false.
            return (position < _objects.Count);
        }

        public void Reset() { position = -1; }

        public object Current
        {
            get
            {
                try
                {
                    // Valid only after MoveNext has returned true.
                    return _objects[position];
                }
                catch (IndexOutOfRangeException)
                {
                    throw new InvalidOperationException();
                }
            }
        }
    }
}
