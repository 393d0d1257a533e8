using System;
using System.Windows;
using System.Windows.Media;

namespace DrawToolsLib
{
    /// <summary>
    /// Concrete rectangle shape; geometry, handles and file format come from GraphicsRectangleBase.
    /// </summary>
    public class GraphicsRectangle : GraphicsRectangleBase
    {
        public GraphicsRectangle()
            : base(TObjectTypeEnum.rectangleObject)
        {
            Initialize();
        }

        public GraphicsRectangle(
            double _left, double _top, double _right, double _bottom,
            double _lineWidth,
            Color _foregroundColor, Color _backgroundColor,
            double _actualScale,
            bool _filled
            )
            : base(
                    TObjectTypeEnum.rectangleObject,
                    _left, _top, _right, _bottom,
                    _lineWidth,
                    _foregroundColor, _backgroundColor,
                    _actualScale,
                    _filled
                   )
        {
            Initialize();
        }



        public GraphicsRectangle(GraphicsRectangle r)
            : base(r)
        {
            Initialize();
        }

        private void Initialize()
        {
        }

        //
        // Public Methods
        //
        public override TBasicObject CopyOf()
        {
            return new GraphicsRectangle(this);
        }

        public override TBasicObject DeepDeepCopyOf()
        {
            return new GraphicsRectangle(this);
        }

        /// <summary>
        /// With a null brush the interior is not painted. The base Draw runs afterwards, so its
        /// output lies on top of the outline.
        /// </summary>
        public override void Draw(DrawingContext drawingContext)
        {
            if (drawingContext == null)
            {
                throw (new ArgumentNullException("drawingContext"));
            }
            SolidColorBrush brush = null;
            if (Filled == true)
                brush = new SolidColorBrush(BgColor);
            drawingContext.DrawRectangle(brush, new Pen(new SolidColorBrush(ForegroundColor), this.ActualLineWidth), this.Rectangle);
            base.Draw(drawingContext);
        }

        /// <summary>
        /// Uses the full box whether filled or not, so a click inside an unfilled rectangle still
        /// hits it.
        /// </summary>
        public override Boolean Contains(Point point)
        {
            return this.Rectangle.Contains(point);
        }

        public override String ObjectTypeStr()
        {
            return "Rectangle";
        }

        public override char ObjectTypeChar()
        {
            // One-letter type code, distinct from the string name above.
            return 'R';
        }
    }

}
