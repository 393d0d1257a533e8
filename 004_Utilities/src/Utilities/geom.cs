/*
 * Static helpers for WPF Point and Rect geometry: angles between points, the circle through three
 * points, arc sampling, bounding rectangles, rotation, scaling and grid snapping. Point and Rect
 * are value types, so methods that change a shape take it by ref and write the result back to the
 * caller. The all-zero nilPoint and nilRect serve as an "empty" marker, which lets Enclosing and
 * EnclosingBoundingBox grow a rectangle from nothing; a real zero-size rectangle at the origin
 * cannot be told apart from that marker. Angle helpers work in degrees, built on Math.Atan2 or the
 * law of cosines.
 */
using System;
using System.Collections;
using System.Windows;

namespace Utilities
{
	public class geom
	{
		/// <summary>
		/// Equals 180/π, about 57.2958; multiplying radians by it gives degrees.
		/// </summary>
		public const double radiansToDegrees = 360.0 / (2.0 * Math.PI);
		public const double degreesToRadians = 2.0 * Math.PI / 360.0;
		
		/// <summary>
		/// IsNil tests against these by exact equality, so a genuine point at (0,0) or a zero rect
		/// at the origin is also treated as nil.
		/// </summary>
		public static readonly Point nilPoint = new Point(0.0, 0.0);
		public static readonly Rect nilRect = new Rect(0.0, 0.0, 0.0, 0.0);

		public static Point Copy(Point _p)
		{
			return new Point(_p.X, _p.Y);
		}	
		
		public static Rect Copy(Rect _r)
		{
			return new Rect(_r.X, _r.Y, _r.Width, _r.Height);
		}	

		/// <summary>
		/// Takes ref because Point is a struct; without it only a local copy would move.
		/// </summary>
		public static void AddDelta(ref Point p, double dx, double dy)
		{
			p.X = p.X + dx;
			p.Y = p.Y + dy;
		}

		/// <summary>
		/// Only the origin moves; Width and Height are unchanged.
		/// </summary>
		public static void AddDelta(ref Rect r, double dx, double dy)
		{
			r.X += dx;
			r.Y += dy;
		}

		public static Point Midpoint(Point startPoint, Point endPoint)
		{
			return new Point((startPoint.X + endPoint.X) / 2.0,
					(startPoint.Y + endPoint.Y) / 2.0);
		}

		public static double Area(Rect r)
		{
			return r.Width * r.Height;
		}

		/// <summary>
		/// Grows bounds just enough to contain (x,y), rebuilding it through Set only when a
		/// coordinate falls outside. Example: bounds (0,0,10,10) and point (15,-2) give left 0,
		/// right 15, top -2, bottom 10, so the rect becomes (0,-2,15,12).
		/// </summary>
		public static void AdjustBounds(ref Rect bounds, double x, double y)
		{
			double left = bounds.Left;
			double right = bounds.Right;
			double top = bounds.Top;
			double bottom = bounds.Bottom;
			bool adjust = false;

			if (x < left)
			{
				adjust = true;
				left = x;
			}

			if (x > right)
			{
				adjust = true;
				right = x;
			}

			if (y < top)
			{
				adjust = true;
				top = y;
			}

			if (y > bottom)
			{
				adjust = true;
				bottom = y;
			}

			if (adjust)
			{
				Set(ref bounds, left, top, right, bottom);
			}
		}

		public static double AngleInDegrees(Point start, Point end)
		{
			return AngleInDegrees(start.X, start.Y, end.X, end.Y);
		}

		/// <summary>
		/// Measures the turn from c→p1 to c→p2 with Atan2(cross, dot) and maps it into [0,360).
		/// Example: c=(0,0), p1=(1,0), p2=(0,1) gives cross 1 and dot 0, so 90; with WPF's downward
		/// y axis this turn looks clockwise on screen.
		/// </summary>
		public static double AngleClockwiseInDegrees(Point c, Point p1, Point p2)
		{
			Point v1 = new Point(p1.X - c.X, p1.Y - c.Y);
			Point v2 = new Point(p2.X - c.X, p2.Y - c.Y);

			double cross = v1.X * v2.Y - v1.Y * v2.X;
			double dot = v1.X * v2.X + v1.Y * v2.Y;
			double radians = Math.Atan2(cross, dot);
			double degrees = radians * radiansToDegrees;
			if (degrees < 0)
				degrees += 360;
			return degrees;
		}

		/// <summary>
		/// Unsigned angle at c, in [0,180], from the law of cosines. If p0 or p1 equals c, the
		/// denominator is zero and the result is NaN.
		/// </summary>
		public static double AngleInDegrees(Point c, Point p0, Point p1)
		{

			double sideToP0 = Math.Sqrt(Math.Pow(c.X - p0.X, 2) + Math.Pow(c.Y - p0.Y, 2));
			double sideToP1 = Math.Sqrt(Math.Pow(c.X - p1.X, 2) + Math.Pow(c.Y - p1.Y, 2));
			double sideP0P1 = Math.Sqrt(Math.Pow(p1.X - p0.X, 2) + Math.Pow(p1.Y - p0.Y, 2));
			double angleRadians = Math.Acos(((sideToP1 * sideToP1) + (sideToP0 * sideToP0) - (sideP0P1 * sideP0P1)) / (2.0 * sideToP1 * sideToP0));
			return angleRadians * radiansToDegrees;
		}

		public static double AngleInDegrees(double startX, double startY, double endX, double endY)
		{
			double dx = endX - startX;
			double dy = endY - startY;
			// Atan2 gives a result in (-180,180]; coincident points return 0 instead of relying on
			// Atan2(0,0).
			return (dx == 0 && dy == 0) ? 0 : Math.Atan2(dy, dx) * radiansToDegrees;
		}

		/// <summary>
		/// Rounds the angle to the nearest multiple of moduloDegrees, with halves going away from
		/// zero. Example with 15: 44.6 becomes 45 after SmartRound and truncation, then 45+7=52,
		/// and 52/15*15=45; -44.6 gives -52 and then -45. A moduloDegrees of 0 throws
		/// DivideByZeroException.
		/// </summary>
		public static int AngleInDegrees(double startX, double startY, double endX, double endY, int moduloDegrees)
		{
			double a = AngleInDegrees(startX, startY, endX, endY);
			a = SmartRound(a);
			int degrees = (int)a;
			if (degrees >= 0)
				degrees += moduloDegrees / 2;
			else
				degrees -= moduloDegrees / 2;

			degrees = (degrees / moduloDegrees) * moduloDegrees;
			return degrees;
		}

		public static int DeltaAngleInDegrees(Point origin, Point startPoint, Point newPoint, int moduloDegrees)
		{
			// Both angles are negated, so the difference runs in the opposite sense to Atan2. It
			// is not wrapped: a start of -170 and a new angle of 170 yield -170-170=-340.
			int newAngle = -AngleInDegrees(origin.X, origin.Y, newPoint.X, newPoint.Y, moduloDegrees);
			int startAngle = -AngleInDegrees(origin.X, origin.Y, startPoint.X, startPoint.Y, moduloDegrees);
			return newAngle - startAngle;
		}

		public static Point CentreOf(Rect rectangle)
		{
			return new Point(rectangle.Left + rectangle.Width / 2.0, rectangle.Top + rectangle.Height / 2.0);
		}

		/// <summary>
		/// Finds the circle through three points by intersecting the perpendicular bisectors of
		/// chords p1p2 and p2p3. If the points are collinear (slopes within 1e-6) or no ordering
		/// avoids a vertical chord, found is false, centre is nil and radius is 0.
		/// </summary>
		static public void Circle(out bool found, out Point centre, out double radius,
				Point point1, Point point2, Point point3)
		{
			const double tinyDifference = 1e-6;

			Point p1 = Copy(point1);
			Point p2 = Copy(point2);
			Point p3 = Copy(point3);

			// avoid vertical chords between consecutive points
			if (p1.X == p2.X || p2.X == p3.X)
			{
				// Tries the orders (2,3,1) and then (3,1,2), each taken from the original points,
				// so that neither consecutive chord has equal X and no slope divides by zero.
				p1 = Copy(point2);
				p2 = Copy(point3);
				p3 = Copy(point1);
			}
			if (p1.X == p2.X || p2.X == p3.X)
			{
				p1 = Copy(point3);
				p2 = Copy(point1);
				p3 = Copy(point2);
			}
			if (!(p1.X == p2.X || p2.X == p3.X))
			{
				double m1 = (p2.Y - p1.Y) / (p2.X - p1.X);
				double m2 = (p3.Y - p2.Y) / (p3.X - p2.X);

				if (Math.Abs(m1 - m2) > tinyDifference)
				{
					// Solves the two bisector equations for x. Example: (0,1),(1,0),(0,-1) give
					// m1=-1 and m2=1, so centreX=(-2+1+1)/4=0. centreY then uses whichever
					// bisector is not horizontal; m1 and m2 cannot both be 0 because they differ.
					double centreX = (m1 * m2 * (p1.Y - p3.Y) + m2 * (p1.X + p2.X) - m1 * (p2.X + p3.X)) / (2 * (m2 - m1));
					double centreY;
					if (m1 != 0.0)
						centreY = -(1 / m1) * (centreX - (p1.X + p2.X) / 2) + (p1.Y + p2.Y) / 2;
					else
						centreY = -(1 / m2) * (centreX - (p2.X + p3.X) / 2) + (p2.Y + p3.Y) / 2;

					// center point of the circle
					centre = new Point(centreX, centreY);

					// find the radius
					radius = LineLength(point1, centre);
					// The radius is measured to the caller's point1; since all three points lie on
					// the circle, any of them gives the same value.
					found = true;
					return;
				}
			}

			centre = nilPoint;
			radius = 0.0;
			found = false;
		}

		public static bool IsClockwise(Point p1, Point p2, Point p3)
		{
			// The y differences are negated to turn screen coordinates, where y grows downward,
			// into mathematical ones. Collinear or coincident points give a cross product of 0 and
			// count as clockwise.
			double dx1 = p1.X - p2.X;
			double dy1 = -(p1.Y - p2.Y);
			double dx2 = p3.X - p2.X;
			double dy2 = -(p3.Y - p2.Y);
			double cross = dx1 * dy2 - dy1 * dx2;	// Cross Product: a x b = |a| * |b| * sin(t) * n.  t is angle from a to b, n is unit vector perpendicular to both vectors.
													// In this case, if z is positive, then the angle of the arc formed by the three points is clockwise.
													// If the given vectors were in 3-space, the direction of n would be in -z. Since this is a 2-space problem, however, the direction of n is +z.
			return (cross >= 0.0);
		}

		/// <summary>
		/// Adds the angles swept from p1 to p2 and from p2 to p3 in the given direction; 180 or
		/// more means the arc through p2 is the large one. Example: clockwise sweeps of 100 and 90
		/// total 190, so the result is true. When the direction is counter-clockwise, a zero sweep
		/// becomes 360.
		/// </summary>
		static public bool IsLargeArc(Point centre, bool isClockwise,
				Point p1, Point p2, Point p3)
		{
			double angle1 = AngleClockwiseInDegrees(centre, p1, p2);
			if (!isClockwise)
				angle1 = 360.0 - angle1;

			double angle2 = AngleClockwiseInDegrees(centre, p2, p3);
			if (!isClockwise)
				angle2 = 360.0 - angle2;

			double totalAngle = angle1 + angle2;
			return (totalAngle >= 180.0);
		}

		/// <summary>
		/// Snaps each coordinate of newPoint to pt1 or pt2 when it lies within half a grid cell of
		/// it. If newPoint is already near both coordinates of either point, it is left alone. When
		/// both points match on one axis, pt2 wins because it is assigned last.
		/// </summary>
		static public void Align(ref Point newPoint, 
				double xGridSize, double yGridSize,
				Point pt1, Point pt2)
		{
			bool nearHorizontalPt1 = IsNear(newPoint.X, xGridSize, pt1.X);
			bool nearVerticalPt1 = IsNear(newPoint.Y, yGridSize, pt1.Y);
			bool nearHorizontalPt2 = IsNear(newPoint.X, xGridSize, pt2.X);
			bool nearVerticalPt2 = IsNear(newPoint.Y, yGridSize, pt2.Y);
			if ((nearHorizontalPt1 && nearVerticalPt1) || (nearHorizontalPt2 && nearVerticalPt2))
				return;
			if (nearHorizontalPt1)
				newPoint.X = pt1.X;
			if (nearHorizontalPt2)
				newPoint.X = pt2.X;
			if (nearVerticalPt1)
				newPoint.Y = pt1.Y;
			if (nearVerticalPt2)
				newPoint.Y = pt2.Y;
		}

		public static void Delta(ref Point del, Point point1, Point point2)
		{
			// Result is point1 minus point2; any value passed in through del is overwritten.
			del = new Point();
			del.X = point1.X - point2.X;
			del.Y = point1.Y - point2.Y;
		}

		public static Point Delta(Point point1, Point point2)
		{
			Point del;
			del = new Point();
			Delta(ref del, point1, point2);
			return del;
		}

		static public void Enclosing(ref Rect rectangle, double x, double y)
		{
			// A nil rect becomes a zero-size rect at the point, so the first point seeds the
			// bounds instead of being merged with (0,0).
			if (IsNil(rectangle))
			{
				Set(ref rectangle, x, y, x, y);
			}
			else
			{
				AdjustBounds(ref rectangle, x, y);
			}
		}

		/// <summary>
		/// Needs at least one point when the rect is nil. Every point, index 0 included, is merged
		/// into the rect.
		/// </summary>
		static public void Enclosing(ref Rect rectangle, Point[] pts, int numPoints)
		{
			if (IsNil(rectangle))
				Set(ref rectangle, pts[0].X, pts[0].Y, pts[0].X, pts[0].Y);
			// Only the first numPoints entries are read; a count larger than the array throws
			// IndexOutOfRangeException.
			for (int j = 0; j < numPoints; j++)
				AdjustBounds(ref rectangle, pts[j].X, pts[j].Y);
		}

		static public void Enclosing(ref Rect rectangle, Point pt)
		{
			Enclosing(ref rectangle, pt.X, pt.Y);
		}

		static public Rect EnclosingBoundingBox(Rect b1, Rect b2)
		{
			// A nil rect acts as the identity, so merging with an empty box returns the other box
			// unchanged.
			if (IsNil(b1))
				if (IsNil(b2))
					return nilRect;
				else
					return b2;
			else
				if (IsNil(b2))
					return b1;
				else
				{
					double left = b1.Left <= b2.Left ? b1.Left : b2.Left;
					double right = b1.Right >= b2.Right ? b1.Right : b2.Right;
					double top = b1.Top <= b2.Top ? b1.Top : b2.Top;
					double bottom = b1.Bottom >= b2.Bottom ? b1.Bottom : b2.Bottom;
					Point p1 = new Point(left, top);
					Point p2 = new Point(right, bottom);
					return new Rect(p1, p2);
				}
		}

		/// <summary>
		/// Inclusive window of width gridSize centred on value. Example: value 10 and grid 4 accept
		/// targets from 8 to 12.
		/// </summary>
		public static bool IsNear(double value, double gridSize, double target)
		{
			double lowerLimit = value - gridSize / 2.0;
			double upperLimit = value + gridSize / 2.0;
			if (lowerLimit <= target && target <= upperLimit)
				return true;
			return false;
		}

		/// <summary>
		/// A point is accepted only if it lies inside the circle around the segment's midpoint with
		/// radius half the segment length, and within half the line width of the infinite line.
		/// Example: for (0,0)-(10,0) and a width of 4, the point (10,1) is about 5.1 from the
		/// midpoint, more than 5, so the result is false.
		/// </summary>
		static public bool IsNearLine(Point startPoint, Point endPoint, Point point, double lineWidth)
		{
			Point midPoint = new Point((startPoint.X + endPoint.X) / 2.0, (startPoint.Y + endPoint.Y) / 2.0);
			double halfLineLength = LineLength(startPoint, endPoint) / 2.0;
			double midpointToMouseDistance = LineLength(midPoint, point);
			if (midpointToMouseDistance > halfLineLength)
				return false;

			double d = PointToLineDistance(startPoint, endPoint, point);
			if (d <= lineWidth / 2.0)
				return true;
			return false;
		}

		public static bool IsNil(Point p)
		{
			return p.Equals(nilPoint);
		}

		public static bool IsNil(Rect r)
		{
			return r.Equals(nilRect);
		}

		public static double LineLength(Point startPoint, Point endPoint)
		{
			double dx =  endPoint.X - startPoint.X;
			double dy = endPoint.Y - startPoint.Y;
			return Math.Sqrt(dx * dx + dy * dy);
		}

		/// <summary>
		/// Rebuilds the rect from its corner pairs, swapping a pair when its minimum and maximum
		/// are reversed.
		/// </summary>
		public static void Normalize(ref Rect r)
		{
			double left = r.Left;
			double right = r.Right;
			double top = r.Top;
			double bottom = r.Bottom;

			double temp;
			if (top > bottom)
			{
				temp = top;
				top = bottom;
				bottom = temp;
			}
			if (left > right)
			{
				temp = left;
				left = right;
				right = temp;
			}
			r = new Rect(new Point(left, top), new Point(right, bottom));
		}

		/// <summary>
		/// Distance to the infinite line through the two points, not to the segment. Example: the
		/// line from (0,0) to (4,0) with point (1,3) gives A=0, B=-4, C=0, so |-12|/4=3. A
		/// zero-length line returns 0.
		/// </summary>
		public static double PointToLineDistance(Point startPoint, Point endPoint, Point _point)
		{
			double dx = endPoint.X - startPoint.X;
			double dy = endPoint.Y - startPoint.Y;
			if (dx == 0 && dy == 0)
				return 0.0;

			// from http://mathworld.wolfram.com/Point-LineDistance2-Dimensional.html
			// distance between point and line = / Ax+By+C / / sqrt(A*A + B*B) if Ax+By+C=0 is the equation of the line
			double A = dy;
			double B = -dx;
			double C = dx * startPoint.Y - dy * startPoint.X;

			double a = Math.Sqrt(A * A + B * B);
			if (a == 0.0)
				return 0.0;
			double d = Math.Abs((A * _point.X + B * _point.Y + C) / a);
			return d;
		}

		/// <summary>
		/// Rotates about the origin using the precomputed sine and cosine. Example: at 90° (sin 1,
		/// cos 0), offset (1,0) goes to (0,-1).
		/// </summary>
		static public void Rotate(ref double x, ref double y, double xOrigin, double yOrigin, double sinAngle, double cosAngle)
		{
			double x1 = x - xOrigin;
			double y1 = y - yOrigin;
			double x2 = x1 * cosAngle + y1 * sinAngle;
			double y2 = y1 * cosAngle - x1 * sinAngle;
			x = x2 + xOrigin;
			y = y2 + yOrigin;
		}

		static public void Rotate(ref Point point, Point origin, double sinAngle, double cosAngle)
		{
			double x = point.X;
			double y = point.Y;
			Rotate(ref x, ref y, origin.X, origin.Y, sinAngle, cosAngle);
			point.X = x;
			point.Y = y;
		}

		static public void Rotate(ref Point[] pts, int numOfPoints, Point origin, double sinAngle, double cosAngle)
		{
			for (int i = 0; i < numOfPoints; i++)
			{
				Rotate(ref pts[i], origin, sinAngle, cosAngle);
			}
		}

		/// <summary>
		/// Sine and cosine are computed once and shared by every point.
		/// </summary>
		static public void Rotate(ref Point[] pts, int numOfPoints, Point origin, double newAngleInDegrees)
		{
			double newAngle = (newAngleInDegrees * Math.PI) / 180.0;
			double sinAngle = Math.Sin(newAngle);
			double cosAngle = Math.Cos(newAngle);
			for (int i = 0; i < numOfPoints; i++)
			{
				Rotate(ref pts[i], origin, sinAngle, cosAngle);
			}
		}
		
		static public void Rotate(ref Point point, Point origin, double newAngleInDegrees)
		{
			double newAngle = (newAngleInDegrees * Math.PI) / 180.0;
			double sinAngle = Math.Sin(newAngle);
			double cosAngle = Math.Cos(newAngle);
			Rotate(ref point, origin, sinAngle, cosAngle);
		}

		
		/// <summary>
		/// Only the X,Y corner is rotated; the size stays the same, so the rect is moved, not
		/// turned.
		/// </summary>
		static public void Rotate(ref Rect r, Point origin, double newAngleInDegrees)
		{
			double newAngle = (newAngleInDegrees * Math.PI) / 180.0;
			double sinAngle = Math.Sin(newAngle);
			double cosAngle = Math.Cos(newAngle);
			Point p = new Point(r.X, r.Y);
			Rotate(ref p, origin, sinAngle, cosAngle);
			r.X = p.X;
			r.Y = p.Y;

			return;
		}

		/// <summary>
		/// Rotates all four corners and returns their axis-aligned bounding box. Starting from
		/// nilRect lets the first corner seed the box.
		/// </summary>
		static public Rect RotateCorners(Rect _r, Point _origin, double _newAngleInDegrees)
		{
			Point[] rtPts = new Point[4] {Copy(_r.TopLeft), Copy( _r.TopRight),
					Copy(_r.BottomLeft), Copy(_r.BottomRight)};
			Rotate(ref rtPts, 4, _origin, _newAngleInDegrees);
			Rect rtBBox = nilRect;
			Enclosing(ref rtBBox, rtPts, 4);
			return rtBBox;
		}

		/// <summary>
		/// Scales about (0,0), not about the point's own position.
		/// </summary>
		static public void Scale(ref Point pt, double sf)
		{
			pt.X = pt.X * sf;
			pt.Y = pt.Y * sf;
		}

		/// <summary>
		/// Scales about the rect's centre. Example: (0,0,10,4) with sf 2 gives dw 5 and dh 2, so
		/// (-5,-2,20,8).
		/// </summary>
		public static Rect Scale(Rect r, double sf)
		{
			double newWidth = r.Width * sf;
			double newHeight = r.Height * sf;
			double dw = (newWidth - r.Width) / 2.0;
			double dh = (newHeight - r.Height) / 2.0;
			double newX = r.Left - dw;
			double newY = r.Top - dh;
			return new Rect(newX, newY, newWidth, newHeight);
		}

		/// <summary>
		/// Computes refx+(x-refx)*mag on each axis. Example: refx 2, x 5 and magX 3 give 11. A
		/// coordinate equal to the reference stays put, which is the same result the formula gives.
		/// </summary>
		public static void Scale(ref double x, ref double y, 
				double refx, double refy, double magX, double magY)
		{
			double deltaX;
			if (x != refx)
			{       // regular case
				deltaX = x * magX - refx * magX;
				x = refx + deltaX;
			}
			if (y != refy)
			{
				double deltaY = y * magY - refy * magY;
				y = refy + deltaY;
			}
		}

		public static void Scale(ref Point point, Point refPoint, double magnification)
		{
			double x = point.X;
			double y = point.Y;
			Scale(ref x, ref y, refPoint.X, refPoint.Y, magnification, magnification);
			point.X = x;
			point.Y = y;
		}

		public static void Scale(ref Point point, Point refPoint, double magX, double magY)
		{
			double x = point.X;
			double y = point.Y;
			Scale(ref x, ref y, refPoint.X, refPoint.Y, magX, magY);
			point.X = x;
			point.Y = y;
		}

        /// <summary>
        /// Scales both corners about refPoint and rebuilds the rect. A negative magnification makes
        /// the width negative, which WPF Rect rejects with an ArgumentException.
        /// </summary>
        public static void Scale(ref Rect r, Point refPoint, double magnification)
        {
            const double _ratio_ = 1.0;
			double x = r.X;
			double y = r.Y;
			double x2 = r.BottomRight.X;
			double y2 = r.BottomRight.Y;
			Scale(ref x, ref y, refPoint.X, refPoint.Y, magnification * _ratio_, magnification * _ratio_);
			Scale(ref x2, ref y2, refPoint.X, refPoint.Y, magnification * _ratio_, magnification * _ratio_);
			r = new Rect(x, y, x2 - x, y2 - y);
		}

		/// <summary>
		/// Callers must pass xRight ≥ xLeft and yBottom ≥ yTop; WPF throws on a negative Width or
		/// Height.
		/// </summary>
		static public void Set(ref Rect r, double xLeft, double yTop, double xRight, double yBottom)
		{
			r.X = xLeft;
			r.Y = yTop;
			r.Width = xRight - xLeft;
			r.Height = yBottom - yTop;
		}

		/// <summary>
		/// Rounds to the nearest grid multiple, with halves going up. Example with grid 10: 14
		/// becomes 10, 15 becomes 20, and -15 becomes floor(-1.0)*10=-10. A zero or negative grid
		/// size leaves the point unchanged.
		/// </summary>
		static public void SetToGrid(ref Point point, int xGridSize, int yGridSize)
		{
			if (xGridSize <= 0 || yGridSize <= 0)
				return;
			point.X = Math.Floor((point.X + xGridSize / 2.0) / xGridSize) * xGridSize;
			point.Y = Math.Floor((point.Y + yGridSize / 2.0) / yGridSize) * yGridSize;
		}

		static public void SetToGrid(ref Rect rect, int xGridSize, int yGridSize)
		{	// set top left and bottom right corners of the rectangle to nearest grid value
			Point ptTopLeft = rect.TopLeft;
			Point ptBottomRight = rect.BottomRight;
			SetToGrid(ref ptTopLeft, xGridSize, yGridSize);
			SetToGrid(ref ptBottomRight, xGridSize, yGridSize);
			// Rect(Point,Point) orders the corners, so the result always has a non-negative size.
			rect = new Rect(ptTopLeft, ptBottomRight);
		}

		/// <summary>
		/// Does not round by itself. It adds just over 0.5 away from zero, so a later (int)
		/// truncation rounds halves away from zero: 2.5 gives 3.00000001, which becomes 3, and -2.5
		/// becomes -3. The extra 1e-8 lets values a hair below .5 round up.
		/// </summary>
		public static double SmartRound(double x)
		{
			double fudge = x >= 0.0 ? 0.50000001 : -0.50000001;
			return x + fudge;
		}

		/// <summary>
		/// Removes whole turns but keeps the sign, so the result lies in (-360,360). Example: 725
		/// gives 5 and -725 gives -5.
		/// </summary>
		public static double UnwindDegrees(double degrees)
		{
			bool isNegative = (degrees < 0.0);
			double degrees2 = degrees;
			if (isNegative)
				degrees2 = - degrees2;
			int extraTurns = (int)(degrees2 / 360.0);
			degrees2 = degrees2 - 360 * extraTurns;
			if (isNegative)
				degrees2 = - degrees2;
			return degrees2;
		}

		public static bool TolerablyEqualAngle(Point anchor, Point pt1, Point pt2, double angleTolerance)
		{
			// Both angles are snapped to multiples of the rounded tolerance before comparing. A
			// tolerance below 0.5 rounds to 0 and throws DivideByZeroException.
			double angle1 = -AngleInDegrees(anchor.X, anchor.Y, pt1.X, pt1.Y, (int)(angleTolerance + 0.5));
			double angle2 = -AngleInDegrees(anchor.X, anchor.Y, pt2.X, pt2.Y, (int)(angleTolerance + 0.5));
			// The second test handles wrap-around. Example: with tolerance 10, raw angles 175 and
			// -175 snap to -180 and 180; their difference of 360 gives 360-360=0, so they match.
			if (Math.Abs(angle1 - angle2) <= angleTolerance || 360.0 - Math.Abs(angle1 - angle2) <= angleTolerance)
				return true;
			return false;
		}

		public static bool TolerablyEqual(Point pt1, Point pt2, double xGridSize, double yGridSize)
		{
			// Strict test on each axis: a difference exactly equal to the grid size fails.
			if (Math.Abs(pt1.X - pt2.X) < xGridSize && Math.Abs(pt1.Y - pt2.Y) < yGridSize)
				return true;
			return false;
		}

		public static bool TolerablyEqual(Rect rect1, Rect rect2, double xGridSize, double yGridSize)
		{
			if (TolerablyEqual(rect1.TopLeft, rect2.TopLeft, xGridSize, yGridSize)
					&& TolerablyEqual(rect1.BottomRight, rect2.BottomRight, xGridSize, yGridSize))
				return true;
			return false;
		}

		public enum TArcSize {shortArc, longArc};
		
		/// <summary>
		/// Appends n+1 points to the caller's list, sweeping from pt1's angle to pt2's angle. The
		/// radius comes from pt1 only, so the last point lies on pt2's ray at that radius.
		/// </summary>
		public static void MakeArcPoints(ArrayList points, Point pt1, Point pt2, 
						Point centre, double tolerance, TArcSize _arcSize)
		{
			double r = LineLength(centre, pt1);
			double start = Math.Atan2(pt1.Y - centre.Y, pt1.X - centre.X);
			double end = Math.Atan2(pt2.Y - centre.Y, pt2.X - centre.X);
			double pi = Math.PI;

			switch (_arcSize)
			{
				case TArcSize.longArc:
					// Forces a sweep of at least π. Example: start 0 and end π/2 move start to 2π,
					// so the sweep becomes 3π/2.
					if (Math.Abs(end - start) < pi)
					{
						if (start < end)
							start += 2 * pi;
						else
							end += 2 * pi;
					}
					break;
				case TArcSize.shortArc:
					// Forces a sweep of at most π by shifting the larger angle back one full turn.
					if (Math.Abs(end - start) > pi)
					{
						if (start > end)
							start -= 2 * pi;
						else
							end -= 2 * pi;
					}
					break;
			}
			// Segment count grows with arc length and diameter and shrinks with tolerance.
			// Example: r = 10, a quarter turn, tolerance 1 gives 4*20*0.25/1 = 20, so 21 points.
			// At least one segment is always used, so the division below never has a zero divisor.
			int n = Math.Max(1, (int)(4 * (r + r) * Math.Abs(end - start) / (2 * pi) / tolerance));
			for (int i = 0; i <= n; i++)
			{
				// Linear interpolation: i=0 gives start and i=n gives end.
				double angle = ((n - i) * start + i * end) / n;
				double x = centre.X + r * Math.Cos(angle);
				double y = centre.Y + r * Math.Sin(angle);
				Point pt = new Point(x, y);
				points.Add(pt);
			}

		}

	}
}
