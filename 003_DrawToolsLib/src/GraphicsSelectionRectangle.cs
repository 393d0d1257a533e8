/*
 * Draws a rubber-band selection rectangle by stroking the same bounds twice: a solid white
 * outline, then a black dashed outline of the same width on top. Hit testing is a plain bounds
 * check. Both copy methods go through the copy constructor, which copies the four edges, the line
 * width and the scale.
 */
using System.Windows;
using System.Windows.Media;

namespace DrawToolsLib
{
    class GraphicsSelectionRectangle : DrawToolsLib.GraphicsRectangleBase
    {
        //	Constructors
        public GraphicsSelectionRectangle()	//	Default constructor
            : base(DrawToolsLib.TObjectTypeEnum.rectangleObject)
        {
            rectangleLeft = 0;
            rectangleTop = 0;
            rectangleRight = 100;		//	Those do for starters.  They get changed during a rubber band.
            rectangleBottom = 100;
            graphicsLineWidth = 1;
        }

        /// <summary>
        /// The edges are stored exactly as given and are not reordered, so left may exceed right if
        /// the caller passes them that way.
        /// </summary>
        public GraphicsSelectionRectangle(double left, double top, double right, double bottom,
                           double actualScale)
            : base(DrawToolsLib.TObjectTypeEnum.rectangleObject)
        {
            rectangleLeft = left;
            rectangleTop = top;
            rectangleRight = right;
            rectangleBottom = bottom;
            graphicsLineWidth = 1;
            graphicsActualScale = actualScale;
        }

        public GraphicsSelectionRectangle(GraphicsSelectionRectangle other)
            : base(other)
        {
            rectangleLeft = other.rectangleLeft;
            rectangleTop = other.rectangleTop;
            rectangleRight = other.rectangleRight;
            rectangleBottom = other.rectangleBottom;
            graphicsLineWidth = other.graphicsLineWidth;
            graphicsActualScale = other.graphicsActualScale;
        }

        public override DrawToolsLib.TBasicObject CopyOf()
        {
            return new GraphicsSelectionRectangle(this);
        }

        /// <summary>
        /// This returns the same field-by-field copy as CopyOf.
        /// </summary>
        public override DrawToolsLib.TBasicObject DeepDeepCopyOf()
        {
            return new GraphicsSelectionRectangle(this);
        }

        public override void Draw(DrawingContext drawingContext)
        {
            // The white stroke must come first. The dashed black stroke drawn next leaves its gaps
            // showing white, so the outline alternates black and white.
            drawingContext.DrawRectangle(null, new Pen(Brushes.White, ActualLineWidth), Rectangle);

            DashStyle dashStyle = new DashStyle();
            // In WPF, a single dash entry repeats as dash and gap of equal length. Here each is 4
            // times the pen thickness.
            dashStyle.Dashes.Add(4);
            Pen pen = new Pen(Brushes.Black, ActualLineWidth);
            pen.DashStyle = dashStyle;
            drawingContext.DrawRectangle(null, pen, Rectangle);
        }

        public override bool Contains(Point point)
        {
            // Rect.Contains counts the edges and the whole interior, so a point inside the
            // unfilled rectangle still hits it.
            bool result = Rectangle.Contains(point);
            return result;
        }

        public override string ObjectTypeStr()
        {
            return "Rectangle";
        }

        public override char ObjectTypeChar()
        {
            return 'R';
        }
    }
}
