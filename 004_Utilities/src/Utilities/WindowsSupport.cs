using System;

using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Utilities
{
    public class WindowsSupport
    {
        ///<summary>
        ///Declare external functions
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr GetDC(IntPtr hw);

        [DllImport("user32.dll")]
        static extern int ReleaseDC(IntPtr hwnd, IntPtr dc);

        [DllImport("gdi32.dll")]
        static extern int GetPixel(IntPtr hdc, int x, int y);

        [DllImport("gdi32.dll")]
        static extern int SetPixel(IntPtr hdc, int x, int y, int color);

        public WindowsSupport()
        {

        }

        public static System.Drawing.Color GetPixel(
          System.Windows.Forms.Control control, int x, int y)
        {
            // A null control yields Color.Empty.
            System.Drawing.Color result = System.Drawing.Color.Empty;
            if (control != null)
            {
                // Every GetDC here is paired with a ReleaseDC on the same handle.
                IntPtr dc = GetDC(control.Handle);
                // c-style color format is bbggrr
                int cColor = GetPixel(dc, x, y);
                // The native value is laid out 0x00BBGGRR. Example: 0x00336699 gives R 0x99, G
                // 0x66, B 0x33. Alpha is always 255. An error result of -1 masks to white.
                result = System.Drawing.Color.FromArgb(
                  cColor & 0xFF, (cColor & 0xFF00) >> 0x8, (cColor & 0xFF0000) >> 0x10);
                ReleaseDC(control.Handle, dc);
            }
            return result;
        }

        public static void SetPixel(
          System.Windows.Forms.Control control, int x, int y, System.Drawing.Color color)
        {
            if (control != null)
            {
                IntPtr dc = GetDC(control.Handle);

                int iColor = color.ToArgb();
                // Reverses the layout: Color.FromArgb(0x99, 0x66, 0x33) becomes 0x00336699. The
                // alpha byte is dropped.
                int cColor = ((iColor & 0xFF0000) >> 0x10) |
                   ((iColor & 0x00FF00)) |
                   ((iColor & 0x0000FF) << 0x10);
                SetPixel(dc, x, y, cColor);
                int ixx = ReleaseDC(control.Handle, dc);
            }
        }


        //********** SHIFT KEY PRESSED CHECK **************   
        public static bool ShiftKeyIsPressed()
        {
            // Also true when other modifiers are held together with Shift.
            return ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift);
        }
        
        public static void SetupComboBox(System.Windows.Controls.ComboBox cb, string[] valueStrings, int selectedIndex)
        {
            // Items are appended after any already present, so selectedIndex counts those earlier
            // items too.
            foreach (string s in valueStrings)
            {
                ComboBoxItem cbi = new System.Windows.Controls.ComboBoxItem( );
                cbi.Content = s;
                cb.Items.Add(cbi);
            }
            cb.SelectedIndex = selectedIndex;
        }

        public static void AddComboItem(System.Windows.Controls.ComboBox cb, string valueString, int itemValue, bool isSelected)
        {
            ComboBoxItem cbi = new System.Windows.Controls.ComboBoxItem();
            cbi.Content = String.Copy(valueString);
            // The boxed int stored here is what SelectedComboBoxItemTag unboxes.
            cbi.Tag = itemValue;
            if (isSelected) cbi.IsSelected = true;
            int ixx = cb.Items.Add(cbi);
        }

        public static int SelectedComboBoxItemTag(System.Windows.Controls.ComboBox cb)
        {
            // Requires a selection whose item carries an int Tag, as set by AddComboItem. No
            // selection, or a SetupComboBox item with its null Tag, throws.
            ComboBoxItem cbi = (ComboBoxItem)cb.SelectedItem;
            return (int)cbi.Tag;
        }

        public static void DrawPolygon(DrawingContext dc, Pen p, Brush b, Point[] points, int numberOfPoints)
        {
            // Only the first numberOfPoints entries are used. Fewer than 2 draws nothing, and
            // exactly 2 draws a single line with no fill.
            if (numberOfPoints < 2) return;

            if (numberOfPoints == 2)
            {
                dc.DrawLine(p, points[0], points[1]);
            }
            else
            {
                // The figure is left open, so the stroke omits the edge back to points[0]. The
                // fill is still applied as if the figure were closed.
                PathGeometry figure = new PathGeometry();
                PathFigure pf = new PathFigure();
                figure.Figures.Add(pf);
                pf.StartPoint = points[0];

                for (int i = 1; i < numberOfPoints; i++)
                {
                    LineSegment polyLineSegment = new LineSegment(points[i], true);
                    polyLineSegment.IsSmoothJoin = true;
                    pf.Segments.Add(polyLineSegment);
                }
                figure.Freeze();    // for performance purposes.  memory not anticipated to be a problem.
                dc.DrawGeometry(b, p, figure);
            }
        }
        public static void DrawCurve(DrawingContext dc, Pen p, Brush b,
                        Point[] points, int numberOfPoints, bool fill)
        {
            Point[] knots = points;
            Point[] firstControlPoints, secondControlPoints;
            // The control points are computed from the whole points array, while only the first
            // numberOfPoints knots are drawn.
            BezierSpline.GetCurveControlPoints(knots, out firstControlPoints, out secondControlPoints);
            WindowsSupport.DrawCurve(dc, p, b, knots, firstControlPoints, secondControlPoints, numberOfPoints, fill);
        }
        public static void DrawCurve(DrawingContext dc, Pen p, Brush b,
                         Point[] knots, Point[] firstControlPoints, Point[] secondControlPoints,
                         int numberOfPoints, bool fill)
        {
            StreamGeometry figure = new StreamGeometry();
            // With EvenOdd, areas where the curve overlaps itself an even number of times stay
            // unfilled.
            figure.FillRule = FillRule.EvenOdd;
            using (StreamGeometryContext cxt = figure.Open())
            {
                Point firstKnot = knots[0];
                // The figure is filled only when fill is true. It is never closed, so no closing
                // segment is stroked.
                cxt.BeginFigure(firstKnot, fill, false);
                for (int i = 1; i < numberOfPoints; i++)
                {
                    // Segment i uses control pair i-1, so both control arrays need at least
                    // numberOfPoints-1 entries.
                    Point fp = firstControlPoints[i - 1];
                    Point sp = secondControlPoints[i - 1];
                    Point knot = knots[i];
                    cxt.BezierTo(fp, sp, knot, true, true);
                }
            }
            figure.Freeze();    // for performance purposes.  memory not anticipated to be a problem.
            dc.DrawGeometry(b, p, figure);
        }

        public static void DrawArc(DrawingContext dc, 
                            Pen _pen, Brush _brush, Point p1, Point p2, Point p3)
        {
            bool isCircle;
            Point center;
            double radius;

            geom.Circle(out isCircle, out center, out radius, p1, p2, p3);
            if (isCircle)
            {
                bool isClockwise = geom.IsClockwise(p1, p2, p3);
                bool isLargeArc = geom.IsLargeArc(center, isClockwise, p1, p2, p3);
                // Equal radii on both axes make the arc circular.
                Size size = new Size(radius, radius);
                SweepDirection sweepDirection = isClockwise ? SweepDirection.Clockwise : SweepDirection.Counterclockwise;
                PathGeometry figure = new PathGeometry();
                PathFigure p = new PathFigure();
                figure.Figures.Add(p);
                p.StartPoint = p1;
                // The arc runs from p1 to p3. p2 only decides the sweep direction and whether the
                // large arc is taken.
                ArcSegment arcSegment = new ArcSegment(p3, size, 0.0, isLargeArc, sweepDirection, true);
                p.Segments.Add(arcSegment);
                dc.DrawGeometry(_brush, _pen, figure);
            }
            else // must be a straight line - only 2 of the points are really defining
            {
                dc.DrawLine(_pen, p1, p2);
                dc.DrawLine(_pen, p2, p3);
            }
        }

        public static BitmapImage SetupBitmapImage(System.Drawing.Bitmap bmp)
        {
            // The converter encodes the bitmap as image-file bytes, which BitmapImage then
            // decodes.
            byte[] b = (byte[])System.ComponentModel.TypeDescriptor.GetConverter(bmp).ConvertTo(bmp, typeof(byte[]));
            MemoryStream memoryStream = new MemoryStream(b);
            BitmapImage bi = new BitmapImage();
            bi.BeginInit();
            bi.StreamSource = memoryStream;
            // OnLoad decodes the whole stream during EndInit, so the image no longer needs the
            // stream afterwards.
            bi.CacheOption = BitmapCacheOption.OnLoad;      // lock release problems

            bi.EndInit();
            bi.Freeze();      // for performance only
            return bi;
        }
        public static Rect BitmapRect(BitmapImage _bi, Point _center)
        {
            // Width and Height are in device-independent units, scaled by the image's DPI, not raw
            // pixels.
            double w = _bi.Width;
            double h = _bi.Height;

            // Centers the image: a 200x100 image at (300,300) gives the rectangle
            // (200,250,200,100).
            double left = _center.X - w / 2.0;
            double top = _center.Y - h / 2.0;
            return new Rect(left, top, w, h);
        }

        /// <summary>
        /// Asks again until the input converts and lies in range. Returns false on cancel, with
        /// _value unchanged.
        /// </summary>
        public static bool GetIntDialog(ref int _value, int _min, int _max,
                            Window _window, string _caption, string _prompt)
        {
            int min = _min;
            int max = _max;
            TConvertIntControl convertIntValues =
                  new TConvertIntControl(min, max, TConvertControlTest.CCTestBoth, "", null, null);

            bool confirm;
            while (true)
            {
                string resultString;
                int oldInt = _value;
                string oldString = oldInt.ToString();
                TInputBox.ShowInputBox(_window, _prompt, _caption, oldString, out resultString);
                if (resultString == null) return false;

                int n = _value;
                // The conversion works on a copy, so a rejected entry leaves _value as it was.
                confirm = convertIntValues.ConvertAndValidateIntInRange
                    (ref n, resultString, _window);
                if (confirm)
                {
                    _value = n;
                    return true;
                }
            }
        }

        /// <summary>
        /// Same loop and cancel rules as GetIntDialog, for doubles.
        /// </summary>
        public static bool GetDoubleDialog(ref double _value, double _min, double _max, 
                    Window _window, string _caption, string _prompt)
        {
            TConvertDoubleControl convertDoubleValues =
                                   new TConvertDoubleControl(_min, _max,
                                   TConvertControlTest.CCTestBoth, TConvertControlScale.CCScaleDisabled,
                                   "", null, null);

            bool confirm;
            while (true)
            {
                string resultString;
                double oldDouble = _value;
                string oldString = oldDouble.ToString();
                TInputBox.ShowInputBox(_window, _prompt, _caption, oldString, out resultString);
                if (resultString == null) return false;

                double v = _value;
                confirm = convertDoubleValues.ConvertAndValidateDoubleInRange(ref v, resultString, _window);
                if (confirm)
                {
                    _value = v;
                    return true;
                }
            }
        }
    }
}
