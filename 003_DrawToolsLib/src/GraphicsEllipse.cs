#region UsingStatements

using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

#endregion

namespace DrawToolsLib
{
    /// <summary>
    /// Describes the logic to define and modify an ellipse.
    /// </summary>
    public class GraphicsEllipse : GraphicsRectangleBase
    {
        public GraphicsEllipse()
            : base(TObjectTypeEnum.ellipseObject)
        {
            DoDefaultValues();
        }

        public GraphicsEllipse(double _left, double _top, double _right, double _bottom,
            double _lineWidth, Color _foregroundColor, Color _backgroundColor,
                double _actualScale,
                bool _filled)
            : base(TObjectTypeEnum.ellipseObject, _left, _top, _right, _bottom, _lineWidth, _foregroundColor, _backgroundColor, _actualScale, _filled)
        {
            DoDefaultValues();
        }
  
        public GraphicsEllipse(GraphicsEllipse e)
            : base(e)
        {
            DoDefaultValues();
        }

        #region BasicMethods
        /// <summary>
        /// Nothing is ellipse-specific; everything is set by GraphicsRectangleBase.
        /// </summary>
        private void DoDefaultValues()
        {
        }

        public override TBasicObject CopyOf()
        {
            return new GraphicsEllipse(this);
        }

        public override TBasicObject DeepDeepCopyOf()
        {
            return new GraphicsEllipse(this);
        }

        #endregion

        #region OperationalMethods

        public override void Draw(DrawingContext drawingContext)
        {
            if (drawingContext == null)
            {
                throw new ArgumentNullException("DrawingContext");
            }
            Rect rectangle = Rectangle;
            // Centre and radii come from the bounding rectangle. For example, Left 10 and Right 50
            // give centre X 30 and radius X 20.
            Point eCenter = new Point((rectangle.Left + rectangle.Right) / 2.0, (rectangle.Top + rectangle.Bottom) / 2.0);
            double eRadiusX = (rectangle.Right - rectangle.Left) / 2.0;
            double eRadiusY = (rectangle.Bottom - rectangle.Top) / 2.0;
            SolidColorBrush fillBrush = null;
            // The ellipse fills with BgColor, whereas a filled line uses its foreground colour.
            if (Filled)
                fillBrush = new SolidColorBrush(BgColor);
            drawingContext.DrawEllipse(fillBrush, new Pen(new SolidColorBrush(ForegroundColor), ActualLineWidth), eCenter, eRadiusX, eRadiusY);

            base.Draw(drawingContext);
        }

        public override bool Contains(Point point)
        {
            // When selected, the whole bounding rectangle counts, including the corners outside
            // the ellipse.
            if (SelectedState == TSelected.isSelected)
            {
                return Rectangle.Contains(point);
            }
            else
            {
                // When not selected, the interior counts whether or not the ellipse is filled, as
                // does a stroke band of ActualLineWidth.
                EllipseGeometry mypath = new EllipseGeometry(Rectangle);
                return mypath.FillContains(point) ||
                    mypath.StrokeContains(new Pen(Brushes.Black, ActualLineWidth), point);
            }
        }

        public override bool IntersectsWith(Rect rectangle)
        {
            RectangleGeometry mypath = new RectangleGeometry(rectangle);
            // Intersects against the ellipse area only; the stroke width is not added.
            EllipseGeometry myellipse = new EllipseGeometry(Rectangle);
            PathGeometry intersection = Geometry.Combine(mypath, myellipse, GeometryCombineMode.Intersect, null);
            return !intersection.IsEmpty();
        }

        public override string ObjectTypeStr()
        {
            return "Ellipse";
        }

        public override char ObjectTypeChar()
        {
            return 'E';
        }

        #endregion // OperationalMethods
    }

}
