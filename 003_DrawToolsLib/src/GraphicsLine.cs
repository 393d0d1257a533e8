#region UsingStatements

using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;

#endregion

namespace DrawToolsLib
{
    /// <summary>
    /// GraphicsLine is a straight or curved line through a series of points, optionally area filled and with arrows.
    /// </summary>
    public class GraphicsLine : TBasicObject
    {
        #region ConstructorsEtc
        /// <summary>
        /// Starts with no points; Add or Input supplies them, and Draw skips a line with fewer than
        /// two.
        /// </summary>
        public GraphicsLine()
            : base(TObjectTypeEnum.lineObject, TBasicObjectId.AllocateObjectId(), Utilities.geom.nilPoint,
                        1.0,
                        Definitions.defaultForegroundColor,
                        Definitions.defaultBackgroundColor,
                        Definitions.defaultRotationAngle,
                        1.0,
                        TSelected.notSelected, false,
                        Utilities.geom.nilRect, false, Definitions.defaultHighlightColor)
        {
            DoDefaultValues(TLineType.straightLine, null, new TArrowInfo(), false);
        }

        /// <summary>
        /// The arrow info is a new TArrowInfo built from the source's, so scaling the copy's arrows
        /// does not act on the source's object.
        /// </summary>
        public GraphicsLine(GraphicsLine line)
            : base(line)
        {
            DoDefaultValues(line.LineType, TStaticOutlinePoint.CopyOf(line.points), new TArrowInfo(line.arrowInfo), line.AreaFill);
        }

        // Constructer for dynamically defining a GraphicsLine within DoMouseDown and DoMouseMove.
        public GraphicsLine(TBasicObjectId _id, TLineType _lineType, Point _start, Point _end, double _lineWidth, Color _foregroundColor, double _rotationAngle, double _actualScale)
            : base(TObjectTypeEnum.lineObject, _id, Utilities.geom.Midpoint(_start, _end), _lineWidth, _foregroundColor, Definitions.defaultBackgroundColor, _rotationAngle, _actualScale,
                     TSelected.notSelected, false, Utilities.geom.nilRect, false, Definitions.defaultHighlightColor)
        {
            // A line drawn by dragging always begins with exactly two points, and its anchor is
            // their midpoint.
            TStaticOutlinePoint[] _points = new TStaticOutlinePoint[2]; // total storage   
            _points[0] = new TStaticOutlinePoint(_start);
            _points[1] = new TStaticOutlinePoint(_end);
            DoDefaultValues(_lineType, _points, new TArrowInfo(), false);
        }

        public GraphicsLine(TBasicObjectId _objId, Point _anchorPt, double _size, Color _fgColor,
                double _rotationAngle, double _scale,
                TLineType _lineType, bool _areaFill,
                TStaticOutlinePoint[] _points, TArrowInfo _arrowInfo)
            : base(TObjectTypeEnum.lineObject, _objId,
                _anchorPt, _size, _fgColor, Definitions.defaultBackgroundColor, _rotationAngle, _scale,
                TSelected.notSelected, false,
                Utilities.geom.nilRect, false, Definitions.defaultHighlightColor)
        {
            DoDefaultValues(_lineType, TStaticOutlinePoint.CopyOf(_points), new TArrowInfo(_arrowInfo), _areaFill);
        }
        #endregion

        #region Misc
        /// <summary>
        /// These three arrays are parallel and indexed by chooser position, so their entries must
        /// stay in the same order as TLineType.
        /// </summary>
        public static readonly string[] lineTypeStr = new string[] { "Straight", "Curved" };
        public static readonly int[] lineTypeToIndex = new int[] { (int)TLineType.straightLine, (int)TLineType.curvedLine };
        public static readonly TLineType[] indexToLineType = new TLineType[] { TLineType.straightLine, TLineType.curvedLine };

        /// <summary>
        /// Fields are assigned before RefreshDrawing because drawing reads the type, points, arrows
        /// and fill.
        /// </summary>
        private void DoDefaultValues(TLineType _lineType, TStaticOutlinePoint[] _points, TArrowInfo _arrowInfo, bool _areaFill)
        {
            LineType = _lineType;
            points = _points;
            arrowInfo = _arrowInfo;
            AreaFill = _areaFill;

            RefreshDrawing();
        }

        public void Add(Point newPoint)
        {
            TStaticOutlinePoint.Add(ref points, newPoint);
            RefreshDrawing();
        }

        /// <summary>
        /// Handle numbers are 1-based and point indexes 0-based, so handle h maps to index h - 1.
        /// The new point goes in before that handle.
        /// </summary>
        public override void AddAt(Point newPoint, int beforeHandle)
        {
            TStaticOutlinePoint.AddAt(ref points, newPoint, beforeHandle - 1);
            RefreshDrawing();
        }

        /// <summary>
        /// Takes a 1-based handle number, as AddAt does.
        /// </summary>
        public void DeleteAt(int handleIndex)
        {
            TStaticOutlinePoint.DeleteAt(ref points, handleIndex - 1);
            RefreshDrawing();
        }

        public override TBasicObject CopyOf()
        {
            return new GraphicsLine(this);
        }

        public override TBasicObject DeepDeepCopyOf()
        {
            return new GraphicsLine(this);
        }

        #endregion // Misc

        #region GraphicsObjectBasicProperties
        public TStaticOutlinePoint[] points;
        public TArrowInfo arrowInfo;
        #endregion

        #region GraphicsLineRegionProperties
        /// <summary>
        /// Output writes the type into the units digit of a packed int, and Input casts it back, so
        /// values must stay within 0..9.
        /// </summary>
        public enum TLineType : int // must be ints , not: byte or sbyte
        {
            // numbering is order of chooser, not output
            straightLine = 0,
            curvedLine = 1,

            firstLineType = TLineType.straightLine,
            lastLineType = TLineType.curvedLine,
            /// <summary>
            /// Two with the current members.
            /// </summary>
            numOfLineTypes = lastLineType - firstLineType + 1,
        };

        private TLineType graphicsLineType;
        bool areaFill;

        public TLineType LineType { get { return graphicsLineType; } set { graphicsLineType = value; } }

        public bool AreaFill { get { return areaFill; } set { areaFill = value; } }

        // All indexes are 0-based
        public int FirstIndex { get { return 0; } }

        /// <summary>
        /// -1 when there are no points, which makes the segment loops below run zero times.
        /// </summary>
        public int LastIndex { get { return points.Length - 1; } }

        public int NumberOfPoints { get { return points.Length; } }

        public Point LineStart
        {
            get { return TStaticOutlinePoint.Convert(points[FirstIndex]); }
            set { points[FirstIndex] = TStaticOutlinePoint.Convert(value); }
        }

        public Point LineEnd
        {
            get { return TStaticOutlinePoint.Convert(points[LastIndex]); }
            set { points[LastIndex] = TStaticOutlinePoint.Convert(value); }
        }

        public Point this[int i]
        {
            get { return TStaticOutlinePoint.Convert(points[i]); }
            set { points[i] = TStaticOutlinePoint.Convert(value); }
        }

        // Handles

        public override int HandleCount { get { return NumberOfPoints; } }

        /// <summary>
        /// Handles are numbered 1..HandleCount, one per point.
        /// </summary>
        public override bool IsValidHandle(int handle)
        {
            return !(handle < 1 || handle > HandleCount);
        }

        /// <summary>
        /// Returns nilPoint for a handle number outside 1..HandleCount.
        /// </summary>
        public override Point GetHandle(int handleNumber)
        {
            int index = handleNumber - 1;
            if (IsHandleIndex(index))
            {
                Point pt = this[index];
                return pt;
            }
            else
                return Utilities.geom.nilPoint;
        }

        public Point[] GetHandleArray()
        {
            Point[] sa = new Point[NumberOfPoints];
            for (int i = FirstIndex; i <= LastIndex; ++i)
                sa[i] = this[i];
            return sa;
        }


        /// <summary>
        /// A hit on the line body wins over a handle cursor, and handle cursors are offered only
        /// while the line is selected.
        /// </summary>
        public override Cursor GetHandleCursor(TBasicObject.HitResultsStruct hrs)
        {
            if (hrs.hitResult == TBasicObject.HitTestEnum.HitOnObject)
                if (EditPointsMode)
                    return Definitions.OverLineCursor;
                else
                    return Definitions.OverObjectCursor;

            if (IsSelected)
            {
                // handle1 is a 1-based vertex number.
                int index = hrs.handle1 - 1;
                if (IsHandleIndex(index))
                    if (EditPointsMode)
                        return Definitions.OverHandleCursor;
                    else
                        return Cursors.SizeNESW;
            }
            return Definitions.defaultCursor;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Has arrows at end of line
        /// </summary>
        public bool HasArrow { get { return arrowInfo.HasArrow; } }

        public bool IsFilled { get { return AreaFill; } }

        public bool IsHandleIndex(int index)
        {
            return !(index < FirstIndex || index > LastIndex);
        }

        public override string ObjectTypeStr()
        {
            return "Line";
        }

        public override char ObjectTypeChar()
        {
            return 'L';
        }

        public override bool CanEditPoints { get { return true; } }


        public TArrowInfo ValueOfArrowInfo { get { return arrowInfo; } }
        public TStaticOutlinePoint[] ValueOfPoints { get { return points; } }

        #endregion

        public override bool Contains(Point point)
        {
            TBasicObject.HitResultsStruct hrs = GraphicsLineHitTestIgnoringHandles(point);
            return hrs.hitResult != TBasicObject.HitTestEnum.NoHit;
        }

        /// <summary>
        /// Tests each segment against a pen of LineHitTestWidth. The segment i to i+1 is reported
        /// as vertex i+1, and a line with fewer than two points never hits.
        /// </summary>
        private TBasicObject.HitResultsStruct GraphicsLineHitTestIgnoringHandles(Point point)
        {
            Brush brush = Brushes.Black;
            Pen pen = new Pen(brush, LineHitTestWidth);


            for (int i = 0; i < LastIndex; ++i)
            {
                Point pt0 = this[i];
                Point pt1 = this[i + 1];
                LineGeometry mypathgeo = new LineGeometry(pt0, pt1);
                bool isHit = mypathgeo.StrokeContains(pen, point);
                if (isHit)
                {
                    double d = Utilities.geom.LineLength(pt0, pt1);
                    double ft = d * LineHitTestWidth;
                    // For all objects using MakeHitObjectResults: 
                    //  handle1 is vertex number and handle2, where defined, is edge number starting with 1 and adding 1
                    //  both handle numbers may be useful.
                    return MakeHitObjectResults(this, /*handle1: */i + 1, /*handle2: */ i + 2, ft);
                }
            }

            return MakeNoHitResults();
        }

        public override void Draw(System.Windows.Media.DrawingContext drawingContext)
        {
            if (drawingContext == null)
                throw new ArgumentNullException("DrawingContext");

            // With fewer than two points there is no segment to draw.
            if (points == null || NumberOfPoints < 2)
                return;

            Brush brush = new SolidColorBrush(ForegroundColor);
            Pen pen = new Pen(brush, ActualLineWidth);
            Brush fillBrush = (AreaFill == true) ? brush : null;

            // A curved line with only two points is drawn straight, like a straight line.
            if (graphicsLineType == TLineType.straightLine || NumberOfPoints < 3)
            {
                Point[] pa;
                TStaticOutlinePoint.Convert(points, out pa, NumberOfPoints);
                Utilities.WindowsSupport.DrawPolygon(drawingContext, pen, fillBrush, pa, NumberOfPoints);

                if (HasArrow && NumberOfPoints >= 2)
                {
                    if (arrowInfo.HasStartArrow)
                    {
                        Point[] arrowPoints;
                        // The start arrow points along the first segment and the end arrow along
                        // the last, from the tip back toward its neighbour.
                        arrowInfo.ArrowPoints(out arrowPoints, this[0], this[1], ActualLineWidth);
                        Utilities.WindowsSupport.DrawPolygon(drawingContext, pen, brush, arrowPoints, arrowPoints.Length);
                    }

                    if (arrowInfo.HasEndArrow)
                    {
                        Point[] arrowPoints;
                        arrowInfo.ArrowPoints(out arrowPoints, this[this.NumberOfPoints - 1], this[this.NumberOfPoints - 2], ActualLineWidth);
                        Utilities.WindowsSupport.DrawPolygon(drawingContext, pen, brush, arrowPoints, arrowPoints.Length);
                    }

                }

                base.Draw(drawingContext);
            }
            else
            {
                // Three points on a curved line are first tried as a circular arc through all
                // three. If Circle reports no arc, drawing falls through to the spline below.
                if (graphicsLineType == TLineType.curvedLine && NumberOfPoints == 3)
                {
                    Point[] pa;
                    TStaticOutlinePoint.Convert(points, out pa, NumberOfPoints);
                    Point centerPoint;
                    double radius;
                    bool isArc;

                    Utilities.geom.Circle(out isArc, out centerPoint, out radius, pa[0], pa[1], pa[2]);
                    if (isArc)
                    {
                        Utilities.WindowsSupport.DrawArc(drawingContext, pen, fillBrush, pa[0], pa[1], pa[2]);

                        base.Draw(drawingContext);
                        return;
                    }
                }

                if (graphicsLineType == TLineType.curvedLine)
                {
                    // calculate curve and draw 
                    Point[] pa, firstC, secondC;
                    pa = GetHandleArray();
                    // Each segment gets two control points. The arrows below use the first control
                    // point of the first segment and the second control point of the last segment,
                    // so their heads follow the curve's tangent at the ends.
                    Utilities.BezierSpline.GetCurveControlPoints(pa, out firstC, out secondC);
                    // Takes the brush together with IsFilled rather than the nullable fill brush
                    // used for straight lines.
                    Utilities.WindowsSupport.DrawCurve(drawingContext, pen, brush, pa, firstC, secondC, NumberOfPoints, IsFilled);

                    if (HasArrow && NumberOfPoints >= 2)
                    {
                        if (arrowInfo.HasStartArrow)
                        {
                            Point[] arrowPoints;
                            arrowInfo.ArrowPoints(out arrowPoints, this[0], firstC[0], ActualLineWidth);
                            Utilities.WindowsSupport.DrawPolygon(drawingContext, pen, brush, arrowPoints, arrowPoints.Length);
                        }

                        if (arrowInfo.HasEndArrow)
                        {
                            Point[] arrowPoints;
                            arrowInfo.ArrowPoints(out arrowPoints, this[this.NumberOfPoints - 1], secondC[this.NumberOfPoints - 2], ActualLineWidth);
                            Utilities.WindowsSupport.DrawPolygon(drawingContext, pen, brush, arrowPoints, arrowPoints.Length);
                        }
                    }
                    base.Draw(drawingContext);
                }
            }
        }

        /// <summary>
        /// Handles show as small rectangles in point-edit mode and as small circles otherwise.
        /// </summary>
        public override void DrawTracker(System.Windows.Media.DrawingContext drawingContext)
        {
            for (int i = 1; i <= HandleCount; ++i)
            {
                Rect r = GetHandleRectangle(i);
                if (EditPointsMode)
                    TBasicObject.DrawTrackerSmallRectangle(drawingContext, r);
                else
                    TBasicObject.DrawTrackerSmallCircle(drawingContext, r);
            }
        }

        /// <summary>
        /// Handles are tested first, and only while selected, so a press on a handle beats a press
        /// on the line under it.
        /// </summary>
        public override TBasicObject.HitResultsStruct MakeHitTest(Point point)
        {
            if (SelectedState == TSelected.isSelected)
            {
                for (int i = 1; i <= HandleCount; i++)
                {
                    if (GetHandleRectangle(i).Contains(point))
                        return TBasicObject.MakeHitHandleResults(this, i);
                }
            }

            TBasicObject.HitResultsStruct hrs =
                GraphicsLineHitTestIgnoringHandles(point);
            if (hrs.IsHitOnObject())
                return hrs;

            return TBasicObject.MakeNoHitResults();
        }

        /// <summary>
        /// Each segment is widened to LineHitTestWidth before intersecting, so a rectangle that
        /// only touches the hit band still counts.
        /// </summary>
        public override bool IntersectsWith(Rect rectangle)
        {
            RectangleGeometry mypath = new RectangleGeometry(rectangle);
            Brush brush = Brushes.Black;
            Pen pen = new Pen(brush, LineHitTestWidth);

            for (int i = 0; i < LastIndex; ++i)
            {
                Point pt0 = this[i];
                Point pt1 = this[i + 1];
                LineGeometry mypathgeo = new LineGeometry(pt0, pt1);
                PathGeometry widened = mypathgeo.GetWidenedPathGeometry(pen);
                PathGeometry intersection = Geometry.Combine(mypath, widened, GeometryCombineMode.Intersect, null);
                if (!intersection.IsEmpty())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Turns the absolute anchor into a delta. For example, an anchor moving from (10,10) to
        /// (15,12) shifts every point by (5,2).
        /// </summary>
        public override void MoveTo(Point newAnchor)
        {
            double deltaX = newAnchor.X - Anchor.X;
            double deltaY = newAnchor.Y - Anchor.Y;

            AddDelta(deltaX, deltaY);
            RefreshDrawing();
        }

        public override void MoveHandleTo(Point point, int handleNumber)
        {
            int index = handleNumber - 1;
            if (IsHandleIndex(index))
                points[index] = TStaticOutlinePoint.Convert(point);

            RefreshDrawing();
        }

        /// <summary>
        /// The base moves the anchor; the points are shifted by the same delta here.
        /// </summary>
        public override void AddDelta(double deltaX, double deltaY)
        {
            base.AddDelta(deltaX, deltaY);
            TStaticOutlinePoint.AddDelta(ref points, deltaX, deltaY);
            RefreshDrawing();
        }

        public override void RotateAndScale(Point origin, double deltaAngleInDegrees, double newScale, TRotateAdornments rotateAdornments)
        {
            // Read before the base call so the ratio is taken against the scale in effect before
            // this operation.
            double oldScale = ActualScale;

            base.RotateAndScale(origin, deltaAngleInDegrees, newScale, rotateAdornments);
            TStaticOutlinePoint.Rotate(ref points, origin, deltaAngleInDegrees);

            // Points and arrows are rescaled by the ratio of the scales. For example, going from
            // scale 2 to scale 3 multiplies their distances from origin by 1.5.
            if (newScale != oldScale)
            {
                double factor = newScale / oldScale;
                TStaticOutlinePoint.Scale(ref points, origin, factor);
                arrowInfo.Scale(factor);
            }

            // Makes ValueOfBounds recompute the bounds from the moved points.
            this.ResetBounds();
        }

        /// <summary>
        /// The argument is ignored and the scale is always 1.0, since RotateAndScale applies
        /// scaling directly to the points.
        /// </summary>
        public override void SetScale(double scale)
        {
            base.SetScale(1.0);
        }

        /// <summary>
        /// Bounds are computed lazily as the rectangle enclosing all points, then cached until
        /// reset.
        /// </summary>
        public override Rect ValueOfBounds()
        {
            if (BoundsIsNil)
            {
                Rect r = Utilities.geom.nilRect;
                TStaticOutlinePoint.Enclosing(points, ref r);
                Bounds = r;
            }
            return Bounds;
        }

        /// <summary>
        /// Writes the line in a format that is compatible between major file versions.
        /// </summary>
        /// <param name="oStream"></param>
        public override void Output(ref Utilities.ctostream oStream)
        {
            OutputTBasicObject(ref oStream);

            // Packs three flags into one int: line type in the units digit, arrow flag in the tens
            // digit, and area fill in the hundreds digit, where Input reads them. For example, an
            // unfilled curved line with arrows writes 11.
            int nData = (((Utilities.ctstr.BoolToNumber(AreaFill) * 10)
                            + Utilities.ctstr.BoolToNumber(arrowInfo.HasArrow)) * 10)
                            + (int)graphicsLineType;

            oStream.Output(nData);
            oStream.Output(NumberOfPoints);

            // Three placeholders keep the field count equal to what Input reads into
            // dummy1..dummy3.
            oStream.Output(0); // not used
            oStream.Output(0); // not used
            oStream.Output(0); // not used

            // output points
            for (int i = FirstIndex; i <= LastIndex; ++i)
            {
                Point pt = this[i];
                oStream.Output(pt);
            }

            // Arrow data follows only when the arrow flag in nData is set; Input reads it on the
            // same condition, so the two must agree.
            if (arrowInfo.HasArrow)
                arrowInfo.Output(ref oStream);

            oStream.OutputNewLine();
        }

        /// <summary>
        /// Reads the line in a format that is compatible between major file versions.
        /// </summary>
        /// <param name="iStream"></param>
        public override void Input(ref Utilities.ctistream iStream)
        {
            int nPoints;
            int dummy1, dummy2, dummy3;

            base.Input(ref iStream);
            int hasArrow = 0;

            // data00 was added to record graphics line subtype.
            if (globals.currentInputFileVersion < 102)
            {
                // prior to data00 addition
                iStream.Input(out nPoints);
                LineType = TLineType.straightLine;
            }
            else
            {
                //from 102
                int nData;
                iStream.Input(out nData);
                AreaFill = Utilities.ctstr.BoolNumberToBool(nData / 100);
                nData %= 100;
                // The tens digit is the arrow flag and the units digit the line type. For example,
                // 11 gives arrows on a curved line.
                hasArrow = nData / 10;
                nData %= 10;
                LineType = (TLineType)nData; // for 102+ data00 graphics line subtype

                iStream.Input(out nPoints);
                iStream.Input(out dummy1); // not used
                iStream.Input(out dummy2); // not used
                iStream.Input(out dummy3); // not used
            }

            for (int i = 1; i <= nPoints; ++i)
            {
                Point pt;

                iStream.Input(out pt);
                // Appends to the points already held, so reading relies on starting from a line
                // with no points.
                TStaticOutlinePoint.Add(ref points, pt);
            }

            if (hasArrow != 0)
            {
                arrowInfo.Input(ref iStream);
            }

            // Stored points are already at final size, so the scale is reset to 1.0.
            SetScale(1.0);
            RefreshDrawing();
            return;
        }

        /// <summary>
        /// This method is the TBasicObject base-class virtual method for invoking the appropriate update dialog box.
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="newObj"></param>
        public override void InvokeUpdateDialog(DrawingCanvas dc, ref TBasicObject newObj)
        {
            // tobjnew starts as null, so newObj is null unless the delegate supplies a
            // replacement.
            TBasicObject tobj = this;
            TBasicObject tobjnew = null;
            Dialogs.DialogDelegateArray[(int)Dialogs.TDialogEnum.EditLine](tobj, ref tobjnew);
            newObj = tobjnew;
        }
    }

    /// <summary>
    /// The result of a nearness test: the object found and, for a node, adornment or vertex, that
    /// part.
    /// </summary>
    public class TNearResults
    {//default is TNearType.NotNear, null, null
        public TNearType testResult;
        public TBasicObject nearObject;
        public TBasicObject nearNode; 

        public TNearResults()
        {
            Set(TNearType.NotNear, null, null);
        }
        
        public static readonly TNearResults nilTNearResults = new TNearResults();
        
        public void Set(TNearType _testResult, TBasicObject _nearObject,
            TBasicObject _nearNode)
        {
            testResult = _testResult;
            nearObject = _nearObject;
            nearNode = _nearNode;
        }
        #region Test Functions

        public bool IsNear { get { return testResult != TNearType.NotNear; } }

        public bool IsNearObjectPart
        {
            get
            {
                switch (testResult)
                {
                    case TNearType.NearNode:
                    case TNearType.NearAdornment:
                    case TNearType.NearVertex:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public TBasicObject NearObject { get { return nearObject; } }

        /// <summary>
        /// The part when the hit was on a node, adornment or vertex; otherwise the whole object.
        /// </summary>
        public TBasicObject SmallestObjectPart
        {
            get
            {
                if (IsNearObjectPart)
                    return nearNode;
                return nearObject;
            }
        }
        #endregion // Test Functions
    }

    public class TGlobalMoveData
    {
        public TPointerContextData context;
        public Rect newRect;
        public Point newPoint;
        public Point stationaryPoint1;
        public Point stationaryPoint2;
        public int stationaryPoint1Index;
        public int stationaryPoint2Index;
        public Point firstUpperLeft;  /* total dimension */

        public TGlobalMoveData()
        {
            context = new TPointerContextData(null, TNearResults.nilTNearResults, null, null);
        }

        /// <summary>
        /// Resets points and rectangles to the nil sentinels and both stationary indexes to 0.
        /// </summary>
        public void SetToNil()
        {
            context.SetToNil();
            newRect = Utilities.geom.nilRect;
            newPoint = Utilities.geom.nilPoint;
            stationaryPoint1 = Utilities.geom.nilPoint;
            stationaryPoint2 = Utilities.geom.nilPoint;
            stationaryPoint1Index = 0;
            stationaryPoint2Index = 0;
            firstUpperLeft = Utilities.geom.nilPoint;
        }
    };

    public class TPointerContextData
    {
        public TNearResults nearResults;
        public DrawingContext dragDC;
        public System.Windows.Window window;
        public DrawingCanvas drawingCanvas;

        public TPointerContextData(DrawingContext _DC, TNearResults _nearResults, System.Windows.Window _window, DrawingCanvas _drawingCanvas)
        {
            Set(_DC, _nearResults, _window, _drawingCanvas);
        }

        /// <summary>
        /// Shared instance with every field null except nearResults, which refers to the shared
        /// nilTNearResults.
        /// </summary>
        public static TPointerContextData nilTPointerContextData = new TPointerContextData(null, TNearResults.nilTNearResults, null, null);

        public void Set(DrawingContext _DC, TNearResults _nearResults, System.Windows.Window _window, DrawingCanvas _drawingCanvas)
        {
            dragDC = _DC;
            nearResults = _nearResults;
            window = _window;
            drawingCanvas = _drawingCanvas;
        } 

        public void SetToNil()
        {
            Set(null, TNearResults.nilTNearResults, null, null);
        }
    }
}
