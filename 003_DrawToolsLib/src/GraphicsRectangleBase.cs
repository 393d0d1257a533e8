using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using Utilities;

namespace DrawToolsLib
{
    /// <summary>
    /// Axis-aligned rectangle held as four raw edges that may be inverted (Left &gt; Right or Top
    /// &gt; Bottom) while a handle is dragged. Rectangle always reports the normalized form, and
    /// NormalizeRect swaps the stored edges.
    /// </summary>
    public abstract class GraphicsRectangleBase : TBasicObject
    {
        protected double rectangleLeft;
        protected double rectangleTop;
        protected double rectangleRight;
        protected double rectangleBottom;
        /// <summary>
        /// Cache for the Rectangle getter; nilRect marks it stale. Every write to an edge must
        /// reset it, or Rectangle returns the old box.
        /// </summary>
        protected Rect lazyRectangle;
        protected bool rectangleFilled;

        public GraphicsRectangleBase(TObjectTypeEnum objType)
            : base(
                 objType,
                 TBasicObjectId.AllocateObjectId(),
                 Utilities.geom.nilPoint,
                 1.0,
                 Definitions.defaultForegroundColor,
                 Definitions.defaultBackgroundColor,
                 Definitions.defaultRotationAngle,
                 1.0,
                 TSelected.notSelected,
                 false,
                 Utilities.geom.nilRect,
                 false,
                 Definitions.defaultHighlightColor)
        {
            Initialize(0.0, 0.0, 0.0, 0.0, false, Definitions.defaultBackgroundColor);
        }

        public GraphicsRectangleBase(
            TObjectTypeEnum objType,
            double _left, double _top, double _right, double _bottom,
            double _lineWidth,
            Color _foregroundColor, Color _backgroundColor,
            double _actualScale,
            bool _filled
            )
            : base(
                    objType,
                    TBasicObjectId.AllocateObjectId(),
                    Utilities.geom.nilPoint,
                    _lineWidth,
                    _foregroundColor,
                    _backgroundColor,
                    Definitions.defaultRotationAngle,
                    _actualScale,
                    TSelected.notSelected,
                    false,
                    Utilities.geom.nilRect,
                    false,
                    Definitions.defaultHighlightColor)
        {
            Initialize(_left, _top, _right, _bottom, _filled, _backgroundColor);
        }


        public GraphicsRectangleBase(GraphicsRectangleBase rb)
            : base(rb)
        {
            Initialize(rb.Left, rb.Top, rb.Right, rb.Bottom, rb.Filled, rb.BgColor);
        }

        /// <summary>
        /// Anchor is set last because it reads Rectangle, which needs the edges stored and the
        /// cache cleared first.
        /// </summary>
        private void Initialize(double left, double top, double right, double bottom, bool fil, Color bgc)
        {
            rectangleLeft = left;
            rectangleTop = top;
            rectangleRight = right;
            rectangleBottom = bottom;
            lazyRectangle = Utilities.geom.nilRect;
            rectangleFilled = fil;

            BgColor = bgc;

            Anchor = Utilities.geom.CentreOf(Rectangle);
        }

        //
        // Public Properties
        //
        public bool Filled
        {
            get { return rectangleFilled; }
            set { rectangleFilled = value; }
        }

        public Color BgColor
        {
            get { return BackgroundColor; }
            set { BackgroundColor = value; }
        }

        /// <summary>
        /// Swaps inverted edges so width and height are never negative. For example, Left 10 and
        /// Right 4 give X 4 and Width 6.
        /// </summary>
        public Rect Rectangle
        {
            get
            {
                double x, y, w, h;

                if (lazyRectangle == Utilities.geom.nilRect)
                {
                    if (rectangleLeft <= rectangleRight)
                    {
                        x = rectangleLeft;
                        w = rectangleRight - rectangleLeft;
                    }
                    else
                    {
                        x = rectangleRight;
                        w = rectangleLeft - rectangleRight;
                    }
                    if (rectangleTop <= rectangleBottom)
                    {
                        y = rectangleTop;
                        h = rectangleBottom - rectangleTop;
                    }
                    else
                    {
                        y = rectangleBottom;
                        h = rectangleTop - rectangleBottom;
                    }
                    lazyRectangle = new Rect(x, y, w, h);
                }
                return lazyRectangle;
            }

            // A Rect never has negative size, so after this setter Left <= Right and Top <= Bottom
            // hold.
            set
            {
                rectangleLeft = value.X;
                rectangleTop = value.Y;
                rectangleRight = value.Right;
                rectangleBottom = value.Bottom;
                lazyRectangle = Utilities.geom.nilRect;
            }
        }

        public double Left
        {
            get { return rectangleLeft; }
            set
            {
                rectangleLeft = value;
                lazyRectangle = Utilities.geom.nilRect;
            }
        }

        public double Top
        {
            get { return rectangleTop; }
            set
            {
                rectangleTop = value;
                lazyRectangle = Utilities.geom.nilRect;
            }
        }

        public double Right
        {
            get { return rectangleRight; }
            set
            {
                rectangleRight = value;
                lazyRectangle = Utilities.geom.nilRect;
            }
        }

        public double Bottom
        {
            get { return rectangleBottom; }
            set
            {
                rectangleBottom = value;
                lazyRectangle = Utilities.geom.nilRect;
            }
        }

        public Point UpperLeft
        {
            get { return new Point(Left, Top); }
            set
            {
                Left = value.X;
                Top = value.Y;
            }
        }

        public Point LowerRight
        {
            get { return new Point(Right, Bottom); }
            set
            {
                Right = value.X;
                Bottom = value.Y;
            }
        }

        public override void DrawTracker(DrawingContext drawingContext)
        {
            for (int i = 1; i <= HandleCount; ++i)
            {
                DrawTrackerSmallCircle(drawingContext, GetHandleRectangle(i));
            }
        }

        public override void SetScale(double _scale)
        {
            ActualScale = 1.0;
        }


        public override Rect ValueOfBounds()
        {
            return Rectangle;
        }

        /// <summary>
        /// Moves by the anchor offset rather than placing a corner, so the rectangle keeps its
        /// size.
        /// </summary>
        public override void MoveTo(Point newAnchor)
        {
            double deltaX = newAnchor.X - Anchor.X;
            double deltaY = newAnchor.Y - Anchor.Y;
            this.AddDelta(deltaX, deltaY);
        }

        public override int HandleCount
        {
            get { return 8; }
        }

        public override bool IsValidHandle(int handle)
        {
            return handle >= 1 && handle <= HandleCount;
        }

        /// <summary>
        /// Handles run clockwise from 1 at top-left: 2 top-middle, 3 top-right, 4 right-middle, 5
        /// bottom-right, 6 bottom-middle, 7 bottom-left, 8 left-middle. halfWidth and halfHeight
        /// hold midpoints, not half sizes. Any other number returns the top-left point.
        /// </summary>
        public override System.Windows.Point GetHandle(int handleNumber)
        {
            double rescaledX = 0.0, rescaledY = 0.0;
            double halfWidth = (rectangleRight + rectangleLeft) / 2;
            double halfHeight = (rectangleBottom + rectangleTop) / 2;

            rescaledX = rectangleLeft;
            rescaledY = rectangleTop;
            switch (handleNumber)
            {
                case 1:
                    rescaledX = rectangleLeft;
                    rescaledY = rectangleTop;
                    break;
                case 2:
                    rescaledX = halfWidth;
                    rescaledY = rectangleTop;
                    break;
                case 3:
                    rescaledX = rectangleRight;
                    rescaledY = rectangleTop;
                    break;
                case 4:
                    rescaledX = rectangleRight;
                    rescaledY = halfHeight;
                    break;
                case 5:
                    rescaledX = rectangleRight;
                    rescaledY = rectangleBottom;
                    break;
                case 6:
                    rescaledX = halfWidth;
                    rescaledY = rectangleBottom;
                    break;
                case 7:
                    rescaledX = rectangleLeft;
                    rescaledY = rectangleBottom;
                    break;
                case 8:
                    rescaledX = rectangleLeft;
                    rescaledY = halfHeight;
                    break;

            }
            return new Point(rescaledX, rescaledY);
        }

        /// <summary>
        /// Handles are tested only while selected, and before the body, so a handle lying over the
        /// body wins the hit.
        /// </summary>
        public override HitResultsStruct MakeHitTest(Point point)
        {
            if (SelectedState == TSelected.isSelected)
            {
                for (int i = 1; i <= HandleCount; ++i)
                {
                    if (GetHandleRectangle(i).Contains(point))
                        return MakeHitHandleResults(this, i);
                }
            }
            if (Contains(point))
            {
                double area = Area;
                return MakeHitObjectResults(this, area);
            }
            else
                return MakeNoHitResults();
        }

        public override Cursor GetHandleCursor(HitResultsStruct hrs)
        {
            if (hrs.IsHitOnObject())
                return Definitions.OverObjectCursor;
            // Opposite handles share a cursor (1/5, 3/7 diagonal; 2/6 vertical; 4/8 horizontal),
            // matching the numbering in GetHandle.
            switch (hrs.handle1)
            {
                case 1:
                    return Cursors.SizeNWSE;
                case 2:
                    return Cursors.SizeNS;
                case 3:
                    return Cursors.SizeNESW;
                case 4:
                    return Cursors.SizeWE;
                case 5:
                    return Cursors.SizeNWSE;
                case 6:
                    return Cursors.SizeNS;
                case 7:
                    return Cursors.SizeNESW;
                case 8:
                    return Cursors.SizeWE;
                default:
                    return Definitions.defaultCursor;
            }
        }

        /// <summary>
        /// Only the edges under the handle change, so dragging past the opposite edge inverts the
        /// stored edges until NormalizeRect. Unknown handle numbers change nothing but still
        /// refresh.
        /// </summary>
        public override void MoveHandleTo(Point point, int handleNumber)
        {
            switch (handleNumber)
            {
                case 1:
                    Left = point.X;
                    Top = point.Y;
                    break;
                case 2:
                    Top = point.Y;
                    break;
                case 3:
                    Right = point.X;
                    Top = point.Y;
                    break;
                case 4:
                    Right = point.X;
                    break;
                case 5:
                    Right = point.X;
                    Bottom = point.Y;
                    break;
                case 6:
                    Bottom = point.Y;
                    break;
                case 7:
                    Left = point.X;
                    Bottom = point.Y;
                    break;
                case 8:
                    Left = point.X;
                    break;
                default: break;
            }
            RefreshDrawing();
        }

        public override bool IntersectsWith(Rect rectangle)
        {
            Rect normalizedRectangle = rectangle;
            Rect myRect = this.Rectangle;
            return myRect.IntersectsWith(normalizedRectangle);
        }

        /// <summary>
        /// Each edge setter clears the cached Rectangle, so the shifted box is rebuilt on next
        /// read.
        /// </summary>
        public override void AddDelta(double deltaX, double deltaY)
        {
            base.AddDelta(deltaX, deltaY);
            Left += deltaX;
            Right += deltaX;
            Top += deltaY;
            Bottom += deltaY;
            RefreshDrawing();
        }

        /// <summary>
        /// Restores Left &lt;= Right and Top &lt;= Bottom so handle numbers again match their
        /// screen positions.
        /// </summary>
        public override void NormalizeRect()
        {
            double tmp;
            if (Left > Right)
            {
                tmp = Left;
                Left = Right;
                Right = tmp;
            }
            if (Top > Bottom)
            {
                tmp = Top;
                Top = Bottom;
                Bottom = tmp;
            }
        }

        /// <summary>
        /// The shape stays axis-aligned: only the upper-left corner is rotated about origin and the
        /// whole box is moved there. A change of scale then scales the box about origin by the
        /// ratio, e.g. 2 to 3 gives 1.5.
        /// </summary>
        public override void RotateAndScale(Point origin, double deltaAngleInDegrees, double newScale, TRotateAdornments rotateAdornments)
        {
            // Read before the base call so the ratio is taken against the scale in effect on
            // entry.
            double oldScale = ActualScale;
            base.RotateAndScale(origin, deltaAngleInDegrees, newScale, rotateAdornments);
            Point cornerPt = UpperLeft;
            Utilities.geom.Rotate(ref cornerPt, origin, deltaAngleInDegrees);
            AddDelta(cornerPt.X - Left, cornerPt.Y - Top);
            if (newScale != oldScale)
            {
                double factor = newScale / oldScale;
                Rect r = this.Rectangle;
                Utilities.geom.Scale(ref r, origin, factor);
                Rectangle = r;
            }

            ResetBounds();
        }

        /// <summary>
        /// Moves the centre first, then scales both corners about the new centre. Old bounds 100
        /// wide resized to 150 give rescaleX 1.5.
        /// </summary>
        public override void Resize(Rect oldBounds, Rect newBounds)
        {
            Point oldCentre = Utilities.geom.CentreOf(oldBounds);
            Point newCentre = Utilities.geom.CentreOf(newBounds);
            Point delta = Utilities.geom.Delta(newCentre, oldCentre);
            AddDelta(delta.X, delta.Y);
            double oldWidth = oldBounds.Width;
            double oldHeight = oldBounds.Height;
            double newWidth = newBounds.Width;
            double newHeight = newBounds.Height;
            // A zero-width or zero-height old box would divide by zero, so it is only moved.
            if (oldWidth == 0 || oldHeight == 0)
                return;
            double rescaleX = newWidth / oldWidth;
            double rescaleY = newHeight / oldHeight;
            Point upperLeft = UpperLeft;
            Point lowerRight = LowerRight;
            Utilities.geom.Scale(ref upperLeft, newCentre, rescaleX, rescaleY);
            Utilities.geom.Scale(ref lowerRight, newCentre, rescaleX, rescaleY);
            UpperLeft = upperLeft;
            LowerRight = lowerRight;
        }

        /// <summary>
        /// Field order here is the order Input reads for version 300 and later: base fields,
        /// Filled, background colour, upper-left, lower-right.
        /// </summary>
        public override void Output(ref Utilities.ctostream oStream)
        {
            OutputTBasicObject(ref oStream);
            oStream.Output(Filled);
            Utilities.COLORREF_T bgcolorref = new Utilities.COLORREF_T(BgColor);
            bgcolorref.Output(ref oStream);
            oStream.Output(UpperLeft);
            oStream.Output(LowerRight);
            oStream.OutputNewLine();
        }

        public override void Input(ref Utilities.ctistream iStream)
        {
            Boolean b = false;
            uint dw = 0;
            int version = globals.currentInputFileVersion;
            Utilities.COLORREF_T bgcolorref = new Utilities.COLORREF_T();

            base.Input(ref iStream);

            iStream.Input(ref b);
            Filled = b;
            // Before version 300 the colour is a bare uint with no alpha, so it is made fully
            // opaque.
            if (version < 300)
            {
                iStream.Input(ref dw);
                bgcolorref = new Utilities.COLORREF_T(dw);
                bgcolorref.Alpha = (byte)255;
            }
            else
            {
                bgcolorref.Input(ref iStream);
            }
            Color bgc = bgcolorref.ColorValue;

            // Ellipses from files before 300 take their corners from Bounds and return early,
            // since no corner data follows in the stream.
            if (ObjectType == TObjectTypeEnum.ellipseObject && globals.currentInputFileVersion < 300)
            {
                UpperLeft = Bounds.TopLeft;
                LowerRight = Bounds.BottomRight;
                Rect old = Rectangle;
                Point anc = Utilities.geom.CentreOf(old);
                Point anchor = new Point(anc.X, anc.Y);
                Anchor = anchor;
                SetScale(1.0);
                return;
            }
            else
            {
                // Files before 204 store no corners for this shape.
                if (globals.currentInputFileVersion < 204)
                {
                    Rect rect = Bounds;
                    UpperLeft = rect.TopLeft;
                    LowerRight = rect.BottomRight;
                }
                else
                {
                    // Files from 204 to 299 store an int and four corners in TCornerIndexEnum
                    // order. All are read to keep the stream aligned, but only indexes 0
                    // (upper-left) and 2 (lower-right) are used.
                    if (globals.currentInputFileVersion < 300)
                    {
                        int unusedInt = 0;
                        iStream.Input(ref unusedInt);
                        Point[] pts = new Point[4];
                        for (int i = 0; i < 4; ++i)
                            iStream.Input(ref pts[i]);
                        UpperLeft = new Point(pts[0].X, pts[0].Y);
                        LowerRight = new Point(pts[2].X, pts[2].Y);
                    }
                    else
                    {
                        Point ul = new Point(), lr = new Point();
                        iStream.Input(ref ul);
                        iStream.Input(ref lr);
                        UpperLeft = ul;
                        LowerRight = lr;
                    }
                }
            }


            // The anchor is always the centre of the loaded box.
            Rect rectangle = Rectangle;
            Point cc = Utilities.geom.CentreOf(rectangle);
            Point newAnchor = new Point(cc.X, cc.Y);
            Anchor = newAnchor;
            SetScale(1.0);
        }

        /// <summary>
        /// Index order of the four corners in 204–299 files. rectanglePoints is the count, not a
        /// corner.
        /// </summary>
        public enum TCornerIndexEnum
        {
            UpperLeftCorner = 0,
            UpperRightCorner = 1,
            LowerRightCorner = 2,
            LowerLeftCorner = 3,
            rectanglePoints = 4,
        };

        /// <summary>
        /// Zero-based; value + 1 gives the handle number used by GetHandle and MoveHandleTo.
        /// </summary>
        public enum THandleEnum
        {
            leftTop = 0,
            centerTop = 1,
            rightTop = 2,
            rightCenter = 3,
            rightBottom = 4,
            centerBottom = 5,
            leftBottom = 6,
            leftCenter = 7

        };

        public enum TShapeType
        {
            rectangleShape = 0,
            elipseShape = 1
        };
    }
}
