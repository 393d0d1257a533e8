/*
 * Models a connection wire drawn as a chain of straight segments. The chain runs from a start
 * point, through an ordered list of bend vertices held as node objects, to an end point. Each end
 * records the id of the object it attaches to and the id of one of that object's nodes;
 * UpdateConnectionLocations looks those nodes up to place the end points, while handle drags move
 * only the vertices. Handles are numbered 1 for the start, 2 to NumberOfVertices + 1 for the
 * vertices and HandleCount for the end, and two static helpers convert between handle numbers and
 * vertex indexes. IsNear works out which part of the wire a point is near and stores it in the
 * static LastIsNearData for callers to read. Output and Input write and read the ids and vertices
 * in matching order, but not the end points.
 */
using System;
using A;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Utilities;

namespace DrawToolsLib

{
    /// <summary>
    /// Holds the result of the latest successful TWire.IsNear: which part of the wire was near, and
    /// the vertex position that Set derives for inserting a bend point there.
    /// </summary>
    public class TWireIsNearData
    {
        /// <summary>
        /// Which part was near: the only segment of a wire with no vertices, the first segment, an
        /// inner segment, the last segment, or a vertex itself.
        /// </summary>
        public enum TIsNearType
        {
            isFirstVertexForWire,
            isBetweenStartAndFirstVertex,
            isBetweenInsideVertices,
            isBetweenLastVertexAndEnd,
            isNearVertix
        }
        public TIsNearType nearType;
        /// <summary>
        /// Vertex position derived by Set; stays 0 until Set is first called.
        /// </summary>
        public int insertAtIndex = 0;

        private TBasicObject nearVertex = null;
        public TWireIsNearData()
        {
        }
        /// <summary>
        /// Derives insertAtIndex from the near type. The index argument is ignored for the
        /// first-vertex, start-segment and last-segment types. For isNearVertix it is also used to
        /// look up wire.Vertices, so it must name an existing vertex.
        /// </summary>
        public void Set(TIsNearType type, int index, TWire wire)
        {
            TBasicObjects branches = wire.Vertices;
            nearType = type;
            nearVertex = null;
            switch (type)
            {
                // With no vertices the wire is one segment, so the first bend point goes at
                // position 0.
                case TIsNearType.isFirstVertexForWire:
                    insertAtIndex = 0;
                    break;
                case TIsNearType.isBetweenStartAndFirstVertex:
                    insertAtIndex = 0;
                    break;
                case TIsNearType.isBetweenInsideVertices:
                    insertAtIndex = index + 1;
                    break;
                case TIsNearType.isBetweenLastVertexAndEnd:
                    // Past the last vertex, so an insert here goes after every existing bend
                    // point. For example, three vertices give 3.
                    insertAtIndex = branches.NumberOfObjects;
                    break;
                case TIsNearType.isNearVertix:
                    // Near an existing vertex the position is that vertex itself rather than a gap
                    // between two.
                    insertAtIndex = index;
                    nearVertex = branches[index];
                    break;
            }
        }
    }


    /// <summary>
    /// The vertices list is created in WCreateFrom, which every constructor calls, so it exists
    /// after construction even when no vertices are given.
    /// </summary>
    public class TWire : TBasicObject
    {
        /// <summary>
        /// Distance tolerance handed to geom.IsNearLine when IsNear tests each segment.
        /// </summary>
        const double wireClickWidth = 14.0;

        // variable properties
        // start and end stuff
        private TBasicObjectId startObjectId;

        /// <summary>
        /// UpdateConnectionLocations compares this id against object ids to find the object the
        /// start attaches to.
        /// </summary>
        public TBasicObjectId StartObjectId
        {
            get { return startObjectId; }
            set { startObjectId = value; }
        }

        private TBasicObjectId startNodeId;

        /// <summary>
        /// Id of the node on the start object whose anchor gives the start point.
        /// </summary>
        public TBasicObjectId StartNodeId
        {
            get { return startNodeId; }
            set { startNodeId = value; }
        }

        private System.Windows.Point startPoint;

        /// <summary>
        /// Cached start location; UpdateConnectionLocations recomputes it from the start node, and
        /// Output does not write it.
        /// </summary>
        public System.Windows.Point StartPoint
        {
            get { return startPoint; }
            set { startPoint = value; }
        }

        private TBasicObjectId endObjectId;

        public TBasicObjectId EndObjectId
        {
            get { return endObjectId; }
            set { endObjectId = value; }
        }

        private TBasicObjectId endNodeId;

        /// <summary>
        /// Id of the node on the end object whose anchor gives the end point.
        /// </summary>
        public TBasicObjectId EndNodeId
        {
            get { return endNodeId; }
            set { endNodeId = value; }
        }

        private System.Windows.Point endPoint;

        /// <summary>
        /// Cached end location, kept up to date the same way as StartPoint.
        /// </summary>
        public System.Windows.Point EndPoint
        {
            get { return endPoint; }
            set { endPoint = value; }
        }

        private TBasicObjects vertices;

        /// <summary>
        /// Ordered bend points, each a TNode whose Anchor is the bend position; GetWirePoints
        /// places index 0 next to the start.
        /// </summary>
        public TBasicObjects Vertices
        {
            get { return vertices; }
        }

        /// <summary>
        /// Shared by all wires. Each IsNear that finds a near part overwrites it, and a miss leaves
        /// the previous result in place, so it must be read right after a successful IsNear.
        /// </summary>
        public static TWireIsNearData LastIsNearData = new TWireIsNearData();


        // constructors

        void WCreateFrom(TBasicObjectId _startObjectId,
                         TBasicObjectId _startNodeId,
                         System.Windows.Point _startPoint,
                         TBasicObjectId _endObjectId,
                         TBasicObjectId _endNodeId,
                         System.Windows.Point _endPoint,
                         TBasicObjects _vertices)
        {
            // Each id goes through the TBasicObjectId constructor to give this wire its own
            // instance, which AddObjectIdDelta later changes in place.
            startObjectId = new TBasicObjectId(_startObjectId);
            startNodeId = new TBasicObjectId(_startNodeId);
            startPoint = _startPoint;

            endObjectId = new TBasicObjectId(_endObjectId);
            endNodeId = new TBasicObjectId(_endNodeId);
            endPoint = _endPoint;

            // A fresh list is made, so a null _vertices gives a wire with only its two ends;
            // otherwise the given vertices are deep-copied into it.
            vertices = new TBasicObjects();
            if (_vertices != null) vertices.DeepCopy(_vertices);

            RefreshDrawing();
        }

        public void DeepCopyVertices(TBasicObjects _from,
                                       int startIndex,
                                        int endIndex)
        {
            vertices.DeepCopy(_from, startIndex, endIndex);
        }

        /// <summary>
        /// Creates an unconnected wire with nil ids, nil end points and no vertices; Draw skips it
        /// until both end points are set.
        /// </summary>
        public TWire()
            : base(TObjectTypeEnum.wireObject,
                 TBasicObjectId.AllocateObjectId(),
                 geom.nilPoint,
                 1d,
                 Definitions.defaultForegroundColor,
                 Definitions.defaultBackgroundColor,
                 Definitions.defaultRotationAngle,
                 1d,
                 TSelected.notSelected,
                 false,
                 geom.nilRect,
                 false,
                 Definitions.defaultHighlightColor)
        {
            WCreateFrom(TBasicObjectId.nilBasicObjectId, TBasicObjectId.nilBasicObjectId, geom.nilPoint,
                        TBasicObjectId.nilBasicObjectId, TBasicObjectId.nilBasicObjectId, geom.nilPoint,
                        null);
        }

        /// <summary>
        /// Allocates a new object id and attaches the given ends and vertices, using line width 1
        /// and the default colors.
        /// </summary>
        public TWire(TBasicObjectId _startObjectId,
                        TBasicObjectId _startNodeId,
                        System.Windows.Point _startPoint,
                        TBasicObjectId _endObjectId,
                        TBasicObjectId _endNodeId,
                        System.Windows.Point _endPoint,
                        TBasicObjects _vertices)
            : base(TObjectTypeEnum.wireObject,
                 TBasicObjectId.AllocateObjectId(),
                 geom.nilPoint,
                 1d,
                 Definitions.defaultForegroundColor,
                 Definitions.defaultBackgroundColor,
                 Definitions.defaultRotationAngle,
                 1d,
                 TSelected.notSelected,
                 false,
                 geom.nilRect,
                 false,
                 Definitions.defaultHighlightColor)
        {
            WCreateFrom(_startObjectId, _startNodeId, _startPoint,
                _endObjectId, _endNodeId, _endPoint, _vertices);
        }

        /// <summary>
        /// Like the previous constructor, but the line width and foreground color are chosen by the
        /// caller.
        /// </summary>
        public TWire(double _lineWidth,
                     System.Windows.Media.Color _foregroundColor,
                     TBasicObjectId _startObjectId,
                     TBasicObjectId _startNodeId,
                     System.Windows.Point _startPoint,
                     TBasicObjectId _endObjectId,
                     TBasicObjectId _endNodeId,
                     System.Windows.Point _endPoint,
                     TBasicObjects _vertices)
          : base(TObjectTypeEnum.wireObject,
                 TBasicObjectId.AllocateObjectId(),
                 geom.nilPoint,
                 _lineWidth,
                 _foregroundColor,
                 Definitions.defaultBackgroundColor,
                 Definitions.defaultRotationAngle,
                 1d,
                 TSelected.notSelected,
                 false,
                 geom.nilRect,
                 false,
                 Definitions.defaultHighlightColor)
        {
            WCreateFrom(_startObjectId, _startNodeId, _startPoint,
                _endObjectId, _endNodeId, _endPoint, _vertices);
        }

        /// <summary>
        /// Copies the base data through base(wire) and the ends and vertices through WCreateFrom;
        /// CopyOf and DeepDeepCopyOf both use it.
        /// </summary>
        public TWire(TWire wire)
            : base(wire)
        {
            WCreateFrom(wire.StartObjectId, wire.StartNodeId, wire.StartPoint,
                wire.EndObjectId, wire.EndNodeId, wire.EndPoint, wire.Vertices);
        }

        /// <summary>
        /// Joins two wires that share a connection object into one wire, with a new object id and
        /// wire1's drawing settings. Example: wire1 runs A to B and wire2 runs B to C. Wire1's end
        /// B equals wire2's start, so the result starts at A and ends at C. Its vertices are
        /// wire1's, then a new node at wire1's end point, then wire2's.
        /// </summary>
        public TWire(TWire wire1, TWire wire2)
            : base(TObjectTypeEnum.wireObject,
                 TBasicObjectId.AllocateObjectId(),
                 wire1.Anchor,
                 wire1.LineWidth,
                 wire1.ForegroundColor,
                 wire1.BackgroundColor,
                 wire1.RotationAngle,
                 wire1.ActualScale,
                 wire1.SelectedState,
                 wire1.EditPointsMode,
                 geom.nilRect,
                 wire1.IsHighlighted,
                 wire1.HighlightColor)
        {
            // Resets to an empty wire first, so the vertex list exists before the ends are chosen
            // below.
            WCreateFrom(TBasicObjectId.nilBasicObjectId, TBasicObjectId.nilBasicObjectId, geom.nilPoint,
                        TBasicObjectId.nilBasicObjectId, TBasicObjectId.nilBasicObjectId, geom.nilPoint,
                        null);

            TBasicObjectId w1s = new TBasicObjectId(wire1.StartObjectId);
            TBasicObjectId w1e = new TBasicObjectId(wire1.EndObjectId);

            TBasicObjectId w2s = new TBasicObjectId(wire2.StartObjectId);
            TBasicObjectId w2e = new TBasicObjectId(wire2.EndObjectId);

            TBasicObjects w1vertices = new TBasicObjects();
            TBasicObjects w2vertices = new TBasicObjects();

            w1vertices.DeepCopy(wire1.Vertices);
            w2vertices.DeepCopy(wire2.Vertices);

            // If wire1's end object is either end of wire2, wire1 keeps its direction and its end
            // is the joint. Otherwise its start is the joint, so its ends swap and its vertices
            // are reversed to stay ordered from the new start.
            bool w1ok = (w1e == w2s) || (w1e == w2e);
            System.Windows.Point w1conpt;
            if (w1ok)
            {
                StartObjectId = new TBasicObjectId(wire1.StartObjectId);
                StartNodeId = new TBasicObjectId(wire1.StartNodeId);
                StartPoint = wire1.StartPoint;
                w1conpt = wire1.EndPoint;
            }
            else
            {
                StartObjectId = new TBasicObjectId(wire1.EndObjectId);
                StartNodeId = new TBasicObjectId(wire1.EndNodeId);
                StartPoint = wire1.EndPoint;
                w1conpt = wire1.StartPoint;
                w1vertices.ReverseOrder();
            }

            // Wire2 keeps its direction only when its start object is one of wire1's ends;
            // otherwise its start becomes the far end and its vertices are reversed.
            w1ok = (w2s == w1s) || (w2s == w1e);
            if (w1ok)
            {
                EndObjectId = new TBasicObjectId(wire2.EndObjectId);
                EndNodeId = new TBasicObjectId(wire2.EndNodeId);
                EndPoint = wire2.EndPoint;
            }
            else
            {
                EndObjectId = new TBasicObjectId(wire2.StartObjectId);
                EndNodeId = new TBasicObjectId(wire2.StartNodeId);
                EndPoint = wire2.StartPoint;
                w2vertices.ReverseOrder();
            }

            // The joint becomes an ordinary bend vertex between the two vertex runs, so the result
            // has both counts plus one vertices.
            vertices.ShallowCopyAppend(w1vertices, true);
            TNode connectingNode = new TNode(w1conpt);
            vertices.Add(connectingNode);
            vertices.ShallowCopyAppend(w2vertices, true);
        }

        public override TBasicObject CopyOf()
        {
            return new TWire(this);
        }

        public override TBasicObject DeepDeepCopyOf()
        {
            return new TWire(this);
        }

        /// <summary>
        /// Inserts a bend point with a nil id before the vertex that beforeHandle names; for
        /// example, beforeHandle 2 converts to index 0 and puts the new point first after the
        /// start.
        /// </summary>
        public override void AddAt(Point newPoint, int beforeHandle)
        {
            TNode branchPoint = new TNode(TBasicObjectId.nilBasicObjectId, newPoint);

            int beforeIndex = HandleNumberToVertexIndex(beforeHandle);
            vertices.AddAt(branchPoint, beforeIndex);
            RefreshDrawing();
        }

        // properties

        public override string ObjectTypeStr()
        {
            return FD.B(3610);
        }

        public override char ObjectTypeChar()
        {
            return 'W';
        }

        /// <summary>
        /// Start and end each add one handle to the vertices, so three vertices give handles 1 to
        /// 5.
        /// </summary>
        public override int HandleCount
        {
            get
            {
                return 2 + vertices.NumberOfObjects;
            }
        }

        public override bool IsValidHandle(int handle)
        {
            return handle >= 1 && handle <= HandleCount;
        }

        public bool IsVertexIndex(int index)
        {
            // True only when the wire has vertices and index lies within the list's first and last
            // index.
            if ((NumberOfVertices > 0) && (index >= vertices.FirstIndex) && (index <= vertices.LastIndex)) return true;
            else return false;
        }

        public int NumberOfVertices
        {
            get
            {
                return vertices.NumberOfObjects;
            }
        }

        public int FirstVertexIndex
        {
            get
            {
                return vertices.FirstIndex;
            }
        }

        public int LastVertexIndex
        {
            get
            {
                // Example: first index 0 and three vertices give 2.
                return FirstVertexIndex + NumberOfVertices - 1;
            }
        }

        public TNode this[int i]
        {
            get
            {
                // Returns null for an index outside the vertex range; the cast requires every
                // vertex to be a TNode.
                if ((i < FirstVertexIndex) || (i > LastVertexIndex)) return null;
                else return (TNode)vertices[i];
            }
            set
            {
                vertices[i] = value;
            }
        }



        public override bool IsScalable()
        {
            return false;
        }

        /// <summary>
        /// Shifts the whole wire: the base object, both cached end points and every vertex move by
        /// the same amount.
        /// </summary>
        public override void AddDelta(double dx, double dy)
        {
            // move the branch by the delta amounts
            base.AddDelta(dx, dy);
            startPoint.X += dx; startPoint.Y += dy;
            endPoint.X += dx; endPoint.Y += dy;
            vertices.AddDelta(dx, dy);
        }

        /// <summary>
        /// Builds the bounds only while the cached Bounds is nil. It starts from the vertices' box,
        /// widens it to take in both end points, and stores it so later calls return the cache.
        /// </summary>
        public override System.Windows.Rect ValueOfBounds()
        {
            if (BoundsIsNil)
            {
                System.Windows.Rect bounds = geom.nilRect;
                bounds = vertices.BoundingBoxOf();
                geom.Enclosing(ref bounds, StartPoint);
                geom.Enclosing(ref bounds, EndPoint);
                Bounds = bounds;
                return bounds;
            }
            else return Bounds;
        }

        public override double BoundingBoxArea()
        {
            System.Windows.Rect bounds = ValueOfBounds(); // width is double  height is double
            double area = bounds.Width * bounds.Height;  // double
            // The area is divided by the scale when the scale is positive. A wire lying along one
            // horizontal or vertical line has zero area and falls back to 1000 / ActualScale, for
            // example 500 at scale 2.
            double trueArea = (this.ActualScale <= 0.0) ? area : (double)(area / this.ActualScale);
            if (trueArea > 0) return trueArea;
            else return 1000d / this.ActualScale;
        }
        

        /// <summary>
        /// Only vertex handles move. Handle 1 converts to -1 and HandleCount to NumberOfVertices,
        /// both outside the vertex range, so the ends stay tied to their connected nodes.
        /// </summary>
        public override void MoveHandleTo(Point point, int handleNumber)
        {
            int index = HandleNumberToVertexIndex(handleNumber);
            if (IsVertexIndex(index))
            {
                TBasicObject toObj = vertices[index];
                toObj.Anchor = point;
            }
            RefreshDrawing();
        }

        /// <summary>
        /// Walks consecutive handle points and tests each segment's stroke, at LineHitTestWidth,
        /// against the point. It returns the first segment hit, identified by its two handle
        /// numbers i - 1 and i. The reported distance is segment length times that width: length 50
        /// with width 4 gives 200.
        /// </summary>
        HitResultsStruct HitTestSegments(Point point)
        {
            bool hit;
            Pen mypen = new Pen(Brushes.Black, LineHitTestWidth);
            Point p1 = this.GetHandle(FirstHandleNumber);
            for (int i = FirstHandleNumber + 1; i <= LastHandleNumber; i++)
            {
                Point p2 = this.GetHandle(i);
                LineGeometry a1 = new LineGeometry(p1, p2);
                hit = a1.StrokeContains(mypen, point);
                if (hit)
                {
                    double length = geom.LineLength(p1, p2);
                    double distance = length * LineHitTestWidth;
                    return MakeHitObjectResults(
                        this,
                        i - 1,
                        i,
                        distance);
                }
                p1 = p2;
            }
            return MakeNoHitResults();
        }

        public override HitResultsStruct MakeHitTest(Point point)
        {
            int k;
            // On a selected wire, vertex handle squares are tested before the segments, so a click
            // on a bend grabs the handle rather than the line; the end handles are not tested as
            // handles here.
            if ((SelectedState == TSelected.isSelected) && (NumberOfVertices > 0))
            {
                for (k = vertices.FirstIndex; k <= vertices.LastIndex; k++)
                {
                    int handle = VertexIndexToHandleNumber(k);
                    if (GetHandleRectangle(handle).Contains(point)) return MakeHitHandleResults(this, handle);
                }
            }
            HitResultsStruct hrs = HitTestSegments(point);
            if (hrs.IsHitOnObject()) return hrs;

            return MakeNoHitResults();
        }

        /// <summary>
        /// Tests NumberOfVertices + 1 segments, from start to the first vertex through the last
        /// vertex to the end. Each is widened by the hit-test pen and intersected with the
        /// rectangle, and the first non-empty overlap returns true. With no vertices, the single
        /// pass tests start to end.
        /// </summary>
        public override bool IntersectsWith(Rect rectangle)
        {
            RectangleGeometry area = new RectangleGeometry(rectangle);
            Pen mypen = new Pen(Brushes.Black, LineHitTestWidth);

            var p1 = StartPoint;
            int j = NumberOfVertices;
            int i = 0;
            while (i <= j)
            {
                Point p2;
                if (i < j)
                {
                    TBasicObject v2 = vertices[i];
                    p2 = v2.Anchor;
                }
                else p2 = EndPoint;
                LineGeometry mainLine = new LineGeometry(p1, p2);
                PathGeometry mainLinePath = mainLine.GetWidenedPathGeometry(mypen);
                var r1 = Geometry.Combine(area, mainLinePath, GeometryCombineMode.Intersect, null);
                if (!r1.IsEmpty()) return true;
                p1 = p2;
                i += 1;
            }
            return false;
        }


        /// <summary>
        /// Handle 1 and HandleCount return the cached end points; any other number is mapped to a
        /// vertex, and one outside the vertices yields geom.nilPoint.
        /// </summary>
        public override Point GetHandle(int handleNumber)
        {
            if (handleNumber == 1) return startPoint;
            if (handleNumber == HandleCount) return endPoint;

            int k = HandleNumberToVertexIndex(handleNumber);
            if (IsVertexIndex(k))
            {
                TBasicObject v = vertices[k];
                Point vPoint = v.Anchor;
                return vPoint;
            }
            else
            {
                return geom.nilPoint;
            }

        }

        public override bool Contains(Point point)
        {
            // Uses only the segment test, so vertex handle squares alone do not count as
            // containing the point.
            return (HitTestSegments(point).hitResult != HitTestEnum.NoHit);
        }

        /// <summary>
        /// An unselected wire shows the over-object cursor for any hit. Once selected, a hit on a
        /// vertex handle shows the handle cursor, a hit on an end handle or a segment shows the
        /// line cursor, and anything else shows the default.
        /// </summary>
        public override System.Windows.Input.Cursor GetHandleCursor(HitResultsStruct hrs)
        {
            if (this.SelectedState == TSelected.notSelected)
            {
                if (hrs.IsHitOnObjectOrHandle()) return Definitions.OverObjectCursor;
            }
            if (hrs.hitResult == HitTestEnum.HitOnHandle)
            {
                int k = HandleNumberToVertexIndex(hrs.handle1);
                if (IsVertexIndex(k)) return Definitions.OverHandleCursor;
                else return Definitions.OverLineCursor;
            }
            else if (hrs.hitResult == HitTestEnum.HitOnObject) return Definitions.OverLineCursor;
            else return Definitions.defaultCursor;
        }

        public override void ViewObjectIds(ref TSimpleArray<int> ids)
        {
            // Pushes the wire's own id, then the four connection ids, then the vertices' ids.
            ids.Push(ObjectId.Id);
            ids.Push(StartObjectId.Id);
            ids.Push(StartNodeId.Id);
            ids.Push(EndObjectId.Id);
            ids.Push(EndNodeId.Id);
            vertices.ViewObjectIds(ref ids);
        }

        /// <summary>
        /// Shifts every id at or above minId by delta, connection ids included, so references to
        /// renumbered objects still match; for example, minId 10 and delta 5 turn 12 into 17 and
        /// leave 7.
        /// </summary>
        public override void AddObjectIdDelta(int delta, int minId)
        {
            base.AddObjectIdDelta(delta, minId);
            if (StartObjectId.Id >= minId) StartObjectId.Id += delta;
            if (StartNodeId.Id >= minId) StartNodeId.Id += delta;
            if (EndObjectId.Id >= minId) EndObjectId.Id += delta;
            if (EndNodeId.Id >= minId) EndNodeId.Id += delta;
            vertices.AddObjectIdDelta(delta, minId);
        }

        /// <summary>
        /// For each object whose id matches the start or end object id, copies the matching node's
        /// anchor into that end point and redraws. The object must be a TBasicAnalogObject or the
        /// cast throws. If no node matches, pt stays geom.nilPoint and that end becomes nil, so
        /// Draw skips the wire.
        /// </summary>
        public override void UpdateConnectionLocations(TBasicObjects objects)
        {
            System.Windows.Point pt;
            foreach (TBasicObject obj in objects)
            {
                if (obj.ObjectId == StartObjectId)
                {
                    pt = geom.nilPoint;
                    UpdateWireEndLocation(
                                        ref pt,
                                        StartNodeId,
                                        (TBasicAnalogObject)obj);
                    StartPoint = pt;
                    RefreshDrawing();
                }
                if (obj.ObjectId == EndObjectId)
                {
                    pt = geom.nilPoint;
                    UpdateWireEndLocation(
                                        ref pt,
                                        EndNodeId,
                                        (TBasicAnalogObject)obj);
                    EndPoint = pt;
                    RefreshDrawing();
                }
            }

        }

        /// <summary>
        /// Vertices are tested first, so a point near a bend is reported as NearVertex even if it
        /// is also near a segment. Otherwise the segments are tested in order from the start, and
        /// the first one within wireClickWidth decides. A miss reports NotNear and leaves
        /// LastIsNearData unchanged.
        /// </summary>
        public override void IsNear(Point point, out TNearResults nearResults)
        {
            nearResults = new TNearResults();
            if (NumberOfVertices > 0)
            {
                int vertexM;
                bool r = vertices.IsNear(point, out vertexM);
                if (r)
                {
                    LastIsNearData.Set(TWireIsNearData.TIsNearType.isNearVertix, vertexM, this);
                    nearResults.Set(TNearType.NearVertex, this, vertices[vertexM]);
                    return;
                }
            }
            if (NumberOfVertices <= 0)
            {
                if (geom.IsNearLine(startPoint, endPoint, point, wireClickWidth))
                {
                    LastIsNearData.Set(TWireIsNearData.TIsNearType.isFirstVertexForWire, 0, this);
                    nearResults.Set(TNearType.NearObject, this, null);
                    return;
                }
            }
            else
            {
                Point segmentStart = geom.Copy(startPoint);
                Point segmentEnd;

                // i is the index of the vertex that ends the current segment, so i 0 is the
                // segment from the start to the first vertex.
                int i = -1;
                foreach (TBasicObject obj in vertices)
                {
                    i++;
                    segmentEnd = obj.Anchor;

                    if (geom.IsNearLine(segmentStart, segmentEnd, point, wireClickWidth))
                    {
                        if (i == 0)
                        {
                            LastIsNearData.Set(TWireIsNearData.TIsNearType.isBetweenStartAndFirstVertex, 0, this);
                            nearResults.Set(TNearType.NearLineStart, this, null);
                        }
                        else
                        {
                            LastIsNearData.Set(TWireIsNearData.TIsNearType.isBetweenInsideVertices, i, this);
                            // Passes i, the vertex closing this segment, both as the related
                            // object and to LastIsNearData.
                            nearResults.Set(TNearType.NearLineMid, this, this.Vertices[i]);
                        }
                        return;
                    }
                    segmentStart = segmentEnd;
                }

                // After the loop segmentStart holds the last vertex, so this tests the final
                // segment to the end point.
                segmentEnd = endPoint;
                if (geom.IsNearLine(segmentStart, segmentEnd, point, wireClickWidth))
                {
                    LastIsNearData.Set(TWireIsNearData.TIsNearType.isBetweenLastVertexAndEnd, 0, this);
                    nearResults.Set(TNearType.NearLineEnd, this, null);
                    return;
                }
            }
            nearResults.Set(TNearType.NotNear, null, null);
        }



        /// <summary>
        /// Lays out every point in drawing order; two vertices give four points: start, vertex 0,
        /// vertex 1, end.
        /// </summary>
        void GetWirePoints(out Point[] wirePoints,
                   out int pointCount)
        {
            pointCount = 2 + vertices.NumberOfObjects;

            // the start point first, then the vertices, then the end point
            wirePoints = new Point[pointCount];
            wirePoints[0] = startPoint;
            wirePoints[pointCount - 1] = endPoint;
            for (int i = 0; i < vertices.NumberOfObjects; i++)
            {
                wirePoints[i + 1] = vertices[i].Anchor;
            }
        }

        /// <summary>
        /// Paints in layers: a wider selection or highlight stroke first, then the normal stroke on
        /// top, so only a rim of the wider stroke shows. Selection takes precedence over highlight.
        /// A selected wire then gets a handle square at every point, ends included.
        /// </summary>
        public override void Draw(DrawingContext drawingContext)
        {
            if (drawingContext == null)
            {
                throw (new ArgumentNullException(FD.B(64)));
            }
            // A wire whose end was never resolved still has a nil point and is not drawn.
            if (geom.IsNil(this.StartPoint) || geom.IsNil(this.EndPoint) || vertices == null) return;

            GetWirePoints(out Point[] wirepoints, out int pointCount);

            // for selected objects
            if (IsSelected == true)
            {
                System.Windows.Media.Color selectColor = Definitions.defaultSelectorColor;
                SolidColorBrush selectBrush = new SolidColorBrush(selectColor);
                Pen selectPen = new Pen(selectBrush, LineWidth + 1);
                WindowsSupport.DrawPolygon(drawingContext,
                        selectPen, null,
                        wirepoints, pointCount);
            }
            else
            {
                if (IsHighlighted == true)
                {
                    System.Windows.Media.Color selectColor = HighlightColor;
                    SolidColorBrush selectBrush = new SolidColorBrush(selectColor);
                    Pen selectPen = new Pen(selectBrush, LineWidth + 1.5);
                    WindowsSupport.DrawPolygon(drawingContext,
                        selectPen, null,
                        wirepoints, pointCount);
                }
            }

            // normal 
            {
                SolidColorBrush pointBrush = new SolidColorBrush(ForegroundColor);
                Pen objectPen = new Pen(pointBrush, ActualLineWidth);
                WindowsSupport.DrawPolygon(drawingContext,
                    objectPen, null,
                    wirepoints, pointCount);
            }

            // handles

            if (IsSelected == true)
            {
                double squareSize = HandleRectangleSize();
                foreach (Point outlinePoint in wirepoints)
                {
                    Point screenPoint = outlinePoint;
                    // Each square is centred on its point; size 6 at (10,10) spans 7 to 13 on both
                    // axes.
                    Rect squareRect = new Rect(
                         screenPoint.X - squareSize / 2,
                         screenPoint.Y - squareSize / 2,
                         squareSize, squareSize);
                    DrawTrackerSmallRectangle(
                        drawingContext,
                        squareRect);
                }
            }
        }


        /// <summary>
        /// Writes the base data, the four connection ids, the vertex count and then the vertices.
        /// </summary>
        public override void Output(ref ctostream oStream)
        {
            OutputTBasicObject(ref oStream); // BasicObject data


            // from clswire - vars
            StartObjectId.Output(ref oStream);
            StartNodeId.Output(ref oStream);
            // start point is set by object id and node id
            EndObjectId.Output(ref oStream);
            EndNodeId.Output(ref oStream);
            // end point is set by object id and node id
            oStream.Output(vertices.NumberOfObjects);
            TNode.OutputArrayOfNodes(ref oStream, vertices);
        }

        /// <summary>
        /// Reads fields in the order Output writes them. The vertex count comes before the nodes,
        /// so InputArrayOfNodes knows how many to read. End points are not read; they keep their
        /// previous values until UpdateConnectionLocations resolves them.
        /// </summary>
        public override void Input(ref ctistream iStream)
        {
            TBasicObjectId startObjectId = new TBasicObjectId();
            TBasicObjectId startNodeId = new TBasicObjectId();

            TBasicObjectId endObjectId = new TBasicObjectId();
            TBasicObjectId endNodeId = new TBasicObjectId();

            InputWithoutObjectType(ref iStream, TObjectTypeEnum.wireObject);
            startObjectId.Input(ref iStream);
            startNodeId.Input(ref iStream);

            endObjectId.Input(ref iStream);
            endNodeId.Input(ref iStream);
            int vNumberOfItems = 0;
            iStream.Input(ref vNumberOfItems);
            this.StartObjectId = startObjectId;
            this.StartNodeId = startNodeId;
            this.EndObjectId = endObjectId;
            this.EndNodeId = endNodeId;
            TNode.InputArrayOfNodes(ref iStream, vNumberOfItems, ref vertices);
        }


        /// <summary>
        /// Handle 1 is the wire's start, so handle 2 maps to vertex 0 and handle 1 maps to -1.
        /// </summary>
        public static int HandleNumberToVertexIndex(int handleNumber)
        {
            var indexItem = handleNumber - 2;
            return indexItem;
        }

        /// <summary>
        /// Inverse of HandleNumberToVertexIndex; vertex 0 becomes handle 2.
        /// </summary>
        public static int VertexIndexToHandleNumber(int handleNumber)
        {
            var handleItem = handleNumber + 2;
            return handleItem;
        }

        /// <summary>
        /// True when toObject is the object at either end, judged by object id alone.
        /// </summary>
        public bool IsConnected(TBasicObject toObject)
        {
            var toObjectId = toObject.ObjectId;
            bool rElt = toObjectId == StartObjectId || toObjectId == EndObjectId;
            return rElt;
        }


        /// <summary>
        /// Searches obj's nodes in order for nodeId and sets point to the first match's anchor;
        /// with no match, point keeps the value the caller passed in. Each node must be a TNode or
        /// the cast throws.
        /// </summary>
        public static void UpdateWireEndLocation(
                             ref System.Windows.Point point,
                             TBasicObjectId nodeId,
                             TBasicAnalogObject obj)
        {
            TBasicObjects nodes = obj.Nodes;
            for (int i = 0; i < nodes.NumberOfObjects; i++)
            {
                TBasicObject nodeObj = nodes[i];
                TNode node = (TNode)nodeObj;
                if (node.ObjectId == nodeId)
                {
                    point = node.Anchor;
                    return;
                }
            }
        }

        /// <summary>
        /// Removes the vertex a handle number names; for example, handle 3 removes vertex 1.
        /// </summary>
        public void DeleteAt(int handleNumber)
        {
            int branchIndex = HandleNumberToVertexIndex(handleNumber);
            vertices.Detach(branchIndex);
            RefreshDrawing();
        }

    }
}
