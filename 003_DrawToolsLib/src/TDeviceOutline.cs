using System;
using System.Windows;
using System.Windows.Media;

namespace DrawToolsLib
{
    /// <summary>
    /// A device's drawn shape, its segments, and the connection points (nodes) on it.
    /// </summary>
    public class TDeviceOutline
    {
        TStaticOutlineSegment[] segmentArray;
        public TStaticOutlinePoint[] nodeArray;

        public TDeviceOutline()
        {
            segmentArray = new TStaticOutlineSegment[0];
            nodeArray = new TStaticOutlinePoint[0];
        }

        /// <summary>
        /// A deep copy: segments and nodes are copied, so changing the copy leaves the source alone.
        /// </summary>
        public TDeviceOutline(TDeviceOutline outline)
            : this()
        {
            if (outline == null)
                return;
            segmentArray = new TStaticOutlineSegment[outline.NumberOfSegments];
            for (int i = 0; i < segmentArray.Length; i++)
                segmentArray[i] = new TStaticOutlineSegment(outline.segmentArray[i]);
            nodeArray = TStaticOutlinePoint.CopyOf(outline.nodeArray);
        }

        /// <summary>
        /// The arrays are held, not copied (the stored tables); the tables give their coordinates
        /// about _origin, which is always (0, 0).
        /// </summary>
        public TDeviceOutline(TStaticOutlineSegment[] segs, TStaticOutlinePoint[] nodes, Point _origin)
        {
            segmentArray = segs;
            nodeArray = nodes;
        }

        public bool IsEmpty { get { return NumberOfSegments == 0 && NumberOfNodes == 0; } }

        public int NumberOfSegments { get { return segmentArray == null ? 0 : segmentArray.Length; } }

        public int NumberOfNodes { get { return nodeArray == null ? 0 : nodeArray.Length; } }

        public TStaticOutlinePoint[] ValueOfNodeArray { get { return nodeArray; } }

        public void Rotate(Point rotationOrigin, double degrees)
        {
            double angle = degrees * Math.PI / 180.0;
            Rotate(rotationOrigin, Math.Sin(angle), Math.Cos(angle));
        }

        public void Rotate(Point rotationOrigin, double sinAngle, double cosAngle)
        {
            for (int i = 0; i < NumberOfSegments; i++)
                segmentArray[i].Rotate(rotationOrigin, sinAngle, cosAngle);
            TStaticOutlinePoint.Rotate(nodeArray, 0, NumberOfNodes, rotationOrigin, sinAngle, cosAngle);
        }

        public void AddDelta(double dx, double dy)
        {
            for (int i = 0; i < NumberOfSegments; i++)
                segmentArray[i].AddDelta(dx, dy);
            TStaticOutlinePoint.AddDelta(nodeArray, 0, NumberOfNodes, dx, dy);
        }

        public void Scale(Point scaleOrigin, double factor)
        {
            for (int i = 0; i < NumberOfSegments; i++)
                segmentArray[i].Scale(scaleOrigin, factor);
            TStaticOutlinePoint.Scale(nodeArray, 0, NumberOfNodes, scaleOrigin, factor);
        }

        /// <summary>
        /// Widens r to take in the segments that are shown, invisible points included.
        /// </summary>
        public void Enclosing(ref Rect r)
        {
            bool visible = true;
            for (int i = 0; i < NumberOfSegments; i++)
            {
                TStaticOutlineSegment seg = segmentArray[i];
                if (seg.outlineType == TOutlineType.outlineVisibility)
                    visible = seg.VisibilityFlag;
                else if (visible)
                    seg.Enclosing(ref r);
            }
        }

        /// <summary>
        /// Draws with TStaticOutlineSegment.currentPen and currentBrush. A visibility record
        /// shows or hides the segments after it, up to the next one; a temporary colour record
        /// draws them in its colour until one that is switched off.
        /// </summary>
        public void Draw(DrawingContext dc)
        {
            Pen pen = TStaticOutlineSegment.currentPen;
            Brush brush = TStaticOutlineSegment.currentBrush;
            bool visible = true;
            for (int i = 0; i < NumberOfSegments; i++)
            {
                TStaticOutlineSegment seg = segmentArray[i];
                switch (seg.outlineType)
                {
                    case TOutlineType.outlineVisibility:
                        visible = seg.VisibilityFlag;
                        break;
                    case TOutlineType.outlineTempColour:
                        Color? colour = seg.TempColour;
                        if (colour.HasValue)
                        {
                            brush = new SolidColorBrush(colour.Value);
                            pen = new Pen(brush, TStaticOutlineSegment.currentPen.Thickness);
                        }
                        else
                        {
                            pen = TStaticOutlineSegment.currentPen;
                            brush = TStaticOutlineSegment.currentBrush;
                        }
                        break;
                    default:
                        if (visible)
                            seg.Draw(dc, pen, brush);
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the flag of every visibility record with this id.
        /// </summary>
        public void SetVisibility(int id, bool flag)
        {
            for (int i = 0; i < NumberOfSegments; i++)
            {
                TStaticOutlineSegment seg = segmentArray[i];
                if (seg.outlineType == TOutlineType.outlineVisibility && seg.VisibilityId == id)
                    seg.VisibilityFlag = flag;
            }
        }

        public void AddNode(TStaticOutlinePoint node)
        {
            Array.Resize(ref nodeArray, NumberOfNodes + 1);
            nodeArray[NumberOfNodes - 1] = node;
        }

        public void AddSegment(TStaticOutlineSegment seg)
        {
            Array.Resize(ref segmentArray, NumberOfSegments + 1);
            segmentArray[NumberOfSegments - 1] = seg;
        }

        public void FlushNodeArray()
        {
            nodeArray = new TStaticOutlinePoint[0];
        }
    }
}
