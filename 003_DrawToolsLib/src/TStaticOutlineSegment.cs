using System;
using System.Collections;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using Utilities;

namespace DrawToolsLib
{
    /// <summary>
    /// One segment of a device outline: a TOutlineType tag and the points laid out as the
    /// OutlineStore helpers build them.
    /// </summary>
    public class TStaticOutlineSegment
    {
        // set by the caller before each draw
        public static Brush currentBrush;
        public static Pen currentPen;

        // how closely the drawn polyline follows an arc
        const double arcTolerance = 0.5;

        public TOutlineType outlineType;
        public TStaticOutlinePoint[] pointArray;

        public TStaticOutlineSegment(TOutlineType _outlineType, TStaticOutlinePoint[] _pointArray)
        {
            outlineType = _outlineType;
            pointArray = _pointArray;
        }

        /// <summary>
        /// A deep copy: the points are copied, not shared with the source.
        /// </summary>
        public TStaticOutlineSegment(TStaticOutlineSegment seg)
        {
            outlineType = seg.outlineType;
            pointArray = TStaticOutlinePoint.CopyOf(seg.pointArray);
        }

        // The number of leading points that are positions; the rest are values.
        int NumberOfPositions
        {
            get
            {
                // Only the leading positions are moved, rotated or scaled. Later records hold
                // radius, arc size, text, height or flags, which must not shift. An arc's records
                // are start, end, centre, then (radius, arc size).
                switch (outlineType)
                {
                    case TOutlineType.outlineArcSegment:
                    case TOutlineType.outlineFilledCircle:
                        return 3;
                    case TOutlineType.outlineStr:
                        return 1;
                    case TOutlineType.outlineVisibility:
                    case TOutlineType.outlineTempColour:
                    case TOutlineType.nilOutlineSegment:
                        return 0;
                    default:
                        // Line and polygon segments hold positions only.
                        return pointArray == null ? 0 : pointArray.Length;
                }
            }
        }

        bool IsRound
        {
            get { return outlineType == TOutlineType.outlineArcSegment || outlineType == TOutlineType.outlineFilledCircle; }
        }

        internal void AddDelta(double dx, double dy)
        {
            TStaticOutlinePoint.AddDelta(pointArray, 0, NumberOfPositions, dx, dy);
        }

        internal void Rotate(Point origin, double sinAngle, double cosAngle)
        {
            TStaticOutlinePoint.Rotate(pointArray, 0, NumberOfPositions, origin, sinAngle, cosAngle);
        }

        internal void Scale(Point origin, double factor)
        {
            TStaticOutlinePoint.Scale(pointArray, 0, NumberOfPositions, origin, factor);
            // The radius in record 3 scales with the positions. Rotation and translation leave it
            // as it is.
            if (IsRound)
                pointArray[3].x *= factor;
        }

        internal void Enclosing(ref Rect r)
        {
            if (IsRound)
            {
                // Round segments are bounded by the flattened arc or the circle's box, not by
                // their three stored points.
                foreach (Point p in ArcPoints())
                    geom.Enclosing(ref r, p);
            }
            else
                TStaticOutlinePoint.Enclosing(pointArray, 0, NumberOfPositions, ref r);
        }

        // The visibility record's id and flag.
        internal int VisibilityId { get { return (int)pointArray[0].x; } }
        internal bool VisibilityFlag
        {
            // Any non-zero y counts as visible. The setter writes only 1 or 0.
            get { return pointArray[0].y != 0.0; }
            set { pointArray[0].y = value ? 1.0 : 0.0; }
        }

        /// <summary>
        /// A temporary colour record that is switched on gives its colour, else null.
        /// </summary>
        internal Color? TempColour
        {
            get
            {
                // x is the on flag. y and the next record's x and y are red, green and blue, each
                // cast to byte.
                if (pointArray[0].x == 0.0)
                    return null;
                return Color.FromRgb((byte)pointArray[0].y, (byte)pointArray[1].x, (byte)pointArray[1].y);
            }
        }

        // An arc flattened to points; start = end is a full circle.
        ArrayList ArcPoints()
        {
            ArrayList points = new ArrayList();
            Point start = pointArray[0].ConvertToPoint;
            Point end = pointArray[1].ConvertToPoint;
            Point centre = pointArray[2].ConvertToPoint;
            double radius = pointArray[3].x;
            // A full circle adds only its two bounding corners, which is all Enclosing needs. Draw
            // handles full circles without this method.
            if (outlineType == TOutlineType.outlineFilledCircle || start == end)
            {
                points.Add(new Point(centre.X - radius, centre.Y - radius));
                points.Add(new Point(centre.X + radius, centre.Y + radius));
            }
            else
                geom.MakeArcPoints(points, start, end, centre, arcTolerance, (geom.TArcSize)(int)pointArray[3].y);
            return points;
        }

        internal void Draw(DrawingContext dc, Pen pen, Brush brush)
        {
            switch (outlineType)
            {
                case TOutlineType.outlineLineSegment:
                    DrawPath(dc, pen, null, Positions(), false);
                    break;
                case TOutlineType.outlineFilledPolygon:
                    DrawPath(dc, pen, brush, Positions(), true);
                    break;
                case TOutlineType.outlineArcSegment:
                    // Equal start and end points draw a whole circle, unfilled.
                    if (pointArray[0].x == pointArray[1].x && pointArray[0].y == pointArray[1].y)
                        dc.DrawEllipse(null, pen, pointArray[2].ConvertToPoint, pointArray[3].x, pointArray[3].x);
                    else
                        DrawPath(dc, pen, null, (Point[])ArcPoints().ToArray(typeof(Point)), false);
                    break;
                case TOutlineType.outlineFilledCircle:
                    dc.DrawEllipse(brush, pen, pointArray[2].ConvertToPoint, pointArray[3].x, pointArray[3].x);
                    break;
                case TOutlineType.outlineStr:
                    DrawString(dc, brush);
                    break;
            }
        }

        Point[] Positions()
        {
            Point[] pts;
            // Every record is taken as a position, which holds only for line and polygon segments.
            TStaticOutlinePoint.Convert(pointArray, out pts, pointArray.Length);
            return pts;
        }

        static void DrawPath(DrawingContext dc, Pen pen, Brush brush, Point[] pts, bool closed)
        {
            // Fewer than two points draw nothing.
            if (pts.Length < 2)
                return;
            StreamGeometry figure = new StreamGeometry();
            using (StreamGeometryContext ctx = figure.Open())
            {
                // The figure is filled only when a brush is given. When closed is true, the last
                // point joins the first.
                ctx.BeginFigure(pts[0], brush != null, closed);
                for (int i = 1; i < pts.Length; i++)
                    ctx.LineTo(pts[i], true, true);
            }
            // Freezing makes the geometry read-only, so WPF can render it without watching for
            // changes.
            figure.Freeze();
            dc.DrawGeometry(brush, pen, figure);
        }

        // The text is centred on the anchor, at the stored height.
        void DrawString(DrawingContext dc, Brush brush)
        {
            // Record 0 is the anchor, record 1 the text, and record 2's y the font size in
            // device-independent units.
            string text = pointArray[1].str;
            if (String.IsNullOrEmpty(text))
                return;
            Typeface typeface = new Typeface(SystemFonts.MessageFontFamily, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);
            FormattedText ft = new FormattedText(text, CultureInfo.InvariantCulture, FlowDirection.LeftToRight,
                typeface, pointArray[2].y, brush, 1.0);
            Point anchor = pointArray[0].ConvertToPoint;
            dc.DrawText(ft, new Point(anchor.X - ft.Width / 2.0, anchor.Y - ft.Height / 2.0));
        }
    }
}
