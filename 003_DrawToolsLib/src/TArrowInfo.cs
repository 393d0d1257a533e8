using System;
using System.Windows;
using Utilities;

namespace DrawToolsLib
{
    /// <summary>
    /// The arrow heads of a line: at which end(s) they are drawn, and their width and length.
    /// </summary>
    public class TArrowInfo
    {
        public static readonly string[] locationTypeStr = { "None", "Start", "End", "Both" };
        public static readonly int[] locationTypeToIndex = { 0, 1, 2, 3 };
        public static readonly TArrowLocation[] indexToLocationType = {
            TArrowLocation.none, TArrowLocation.start, TArrowLocation.end, TArrowLocation.both };

        const int defaultWidth = 6;
        const int defaultLength = 10;

        public static readonly TArrowInfo defaultTArrowInfo = new TArrowInfo();

        public TArrowLocation Location;
        public int Width;
        public int Length;

        public TArrowInfo()
        {
            Location = TArrowLocation.none;
            Width = defaultWidth;
            Length = defaultLength;
        }

        public TArrowInfo(TArrowInfo other)
        {
            Location = other.Location;
            Width = other.Width;
            Length = other.Length;
        }

        public bool HasArrow { get { return Location != TArrowLocation.none; } }

        public bool HasStartArrow { get { return (Location & TArrowLocation.start) != 0; } }

        public bool HasEndArrow { get { return (Location & TArrowLocation.end) != 0; } }

        /// <summary>
        /// The three corners of the head whose tip is at tip and which points away from from. The
        /// head is Length long and Width wide, each widened by the line width so a thick line
        /// stays inside it.
        /// </summary>
        public void ArrowPoints(out Point[] points, Point tip, Point from, double lineWidth)
        {
            Vector direction = tip - from;
            if (direction.Length > 0.0)
                direction.Normalize();
            else
                direction = new Vector(1.0, 0.0);
            Vector normal = new Vector(-direction.Y, direction.X);
            Point basePoint = tip - direction * (Length + lineWidth);
            double halfWidth = (Width + lineWidth) / 2.0;
            points = new Point[] { tip, basePoint + normal * halfWidth, basePoint - normal * halfWidth };
        }

        public void Scale(double factor)
        {
            Width = (int)Math.Round(Width * factor);
            Length = (int)Math.Round(Length * factor);
        }

        public void Output(ref ctostream oStream)
        {
            oStream.Output((int)Location);
            oStream.Output(Width);
            oStream.Output(Length);
        }

        public void Input(ref ctistream iStream)
        {
            int location, width, length;
            iStream.Input(out location);
            iStream.Input(out width);
            iStream.Input(out length);
            Location = (TArrowLocation)location;
            Width = width;
            Length = length;
        }
    }
}
