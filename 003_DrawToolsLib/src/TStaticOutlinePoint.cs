using System;
using System.Windows;
using Utilities;

namespace DrawToolsLib
{
    /// <summary>
    /// One record of a stored outline: a position (x, y), or for text records the string, or a
    /// packed value pair such as an arc's (radius, TArcSize). A mutable struct, so arrays of it
    /// can be filled and edited element by element.
    /// </summary>
    public struct TStaticOutlinePoint
    {
        public double x;
        public double y;
        public string str;

        public TStaticOutlinePoint(double _x, double _y)
        {
            x = _x;
            y = _y;
            str = null;
        }

        public TStaticOutlinePoint(string _str)
        {
            x = 0.0;
            y = 0.0;
            str = _str;
        }

        public TStaticOutlinePoint(TStaticOutlinePoint p)
        {
            x = p.x;
            y = p.y;
            str = p.str;
        }

        public TStaticOutlinePoint(Point p)
        {
            x = p.X;
            y = p.Y;
            str = null;
        }

        public Point ConvertToPoint { get { return new Point(x, y); } }

        public static Point Convert(TStaticOutlinePoint p)
        {
            return new Point(p.x, p.y);
        }

        public static TStaticOutlinePoint Convert(Point p)
        {
            return new TStaticOutlinePoint(p);
        }

        /// <summary>
        /// Only the first n entries are converted, and n must not exceed src.Length. Strings are
        /// dropped.
        /// </summary>
        public static void Convert(TStaticOutlinePoint[] src, out Point[] dst, int n)
        {
            dst = new Point[n];
            for (int i = 0; i < n; i++)
                dst[i] = new Point(src[i].x, src[i].y);
        }

        public static void Convert(Point[] src, out TStaticOutlinePoint[] dst, int n)
        {
            dst = new TStaticOutlinePoint[n];
            for (int i = 0; i < n; i++)
                dst[i] = new TStaticOutlinePoint(src[i]);
        }

        public static TStaticOutlinePoint[] CopyOf(TStaticOutlinePoint[] arr)
        {
            // A shallow clone is enough for an independent copy here: the elements are structs and
            // their strings cannot change.
            return arr == null ? null : (TStaticOutlinePoint[])arr.Clone();
        }

        public static void Add(ref TStaticOutlinePoint[] arr, Point p)
        {
            // A null array counts as empty, so the first Add creates a one-element array.
            int n = arr == null ? 0 : arr.Length;
            AddAt(ref arr, p, n);
        }

        /// <summary>
        /// Inserts p so that it stands at index; the points from index on move up by one.
        /// </summary>
        public static void AddAt(ref TStaticOutlinePoint[] arr, Point p, int index)
        {
            // When arr is null or empty, index must be 0. Example: inserting p at 1 into [a, b, c]
            // gives [a, p, b, c].
            int n = arr == null ? 0 : arr.Length;
            TStaticOutlinePoint[] result = new TStaticOutlinePoint[n + 1];
            if (n > 0)
            {
                Array.Copy(arr, 0, result, 0, index);
                Array.Copy(arr, index, result, index + 1, n - index);
            }
            result[index] = new TStaticOutlinePoint(p);
            arr = result;
        }

        public static void DeleteAt(ref TStaticOutlinePoint[] arr, int index)
        {
            // arr must not be null and index must be below its length. Example: deleting index 1
            // from [a, p, b, c] gives [a, b, c].
            int n = arr.Length;
            TStaticOutlinePoint[] result = new TStaticOutlinePoint[n - 1];
            Array.Copy(arr, 0, result, 0, index);
            Array.Copy(arr, index + 1, result, index, n - index - 1);
            arr = result;
        }

        public static void AddDelta(ref TStaticOutlinePoint[] arr, double dx, double dy)
        {
            AddDelta(arr, 0, arr == null ? 0 : arr.Length, dx, dy);
        }

        public static void Rotate(ref TStaticOutlinePoint[] arr, Point origin, double degrees)
        {
            // Degrees to radians. The sine and cosine are computed once for all points.
            double angle = degrees * Math.PI / 180.0;
            Rotate(arr, 0, arr == null ? 0 : arr.Length, origin, Math.Sin(angle), Math.Cos(angle));
        }

        public static void Scale(ref TStaticOutlinePoint[] arr, Point origin, double factor)
        {
            Scale(arr, 0, arr == null ? 0 : arr.Length, origin, factor);
        }

        /// <summary>
        /// Widens r (nil to start with) to take in every point of arr.
        /// </summary>
        public static void Enclosing(TStaticOutlinePoint[] arr, ref Rect r)
        {
            // With a null arr, r is left as it was.
            Enclosing(arr, 0, arr == null ? 0 : arr.Length, ref r);
        }

        internal static void AddDelta(TStaticOutlinePoint[] arr, int first, int n, double dx, double dy)
        {
            // Only entries first to first + n - 1 change, so value records after the positions
            // keep their contents.
            for (int i = first; i < first + n; i++)
            {
                arr[i].x += dx;
                arr[i].y += dy;
            }
        }

        internal static void Rotate(TStaticOutlinePoint[] arr, int first, int n, Point origin, double sinAngle, double cosAngle)
        {
            for (int i = first; i < first + n; i++)
                geom.Rotate(ref arr[i].x, ref arr[i].y, origin.X, origin.Y, sinAngle, cosAngle);
        }

        internal static void Scale(TStaticOutlinePoint[] arr, int first, int n, Point origin, double factor)
        {
            for (int i = first; i < first + n; i++)
                geom.Scale(ref arr[i].x, ref arr[i].y, origin.X, origin.Y, factor, factor);
        }

        internal static void Enclosing(TStaticOutlinePoint[] arr, int first, int n, ref Rect r)
        {
            for (int i = first; i < first + n; i++)
                geom.Enclosing(ref r, arr[i].x, arr[i].y);
        }
    }
}
