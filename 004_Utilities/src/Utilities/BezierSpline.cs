using System;
using System.Windows;

namespace Utilities {
    public static class BezierSpline {
        /***********
        The control points for Bezier curves lie outside of the spline.
        In between two points there are two control points, each one
        outside of the knots. In order to ensure a smooth curvature all along
        the line, two adjacent control points must lie in a straight line together
        with the adjacent knot.

        So, for the curve going from X1 to X5, the points P1, P2, Q1, and Q2
        are the control points and X2, X3 and X4 are three new knots. The points
        must be in the order Q1, P1, X1, X2, P2, Q2, X3, P3, Q3, X4, P4, Q4, X4.
        The distances of the X points from the control points decines the depth
        of the curves
        ************/
        public static void GetCurveControlPoints(Point[] knots,
                                out Point[] firstControlPoints,
                                out Point[] secondControlPoints) {
            if (knots == null)
                throw new ArgumentNullException("knots");
            // n is the number of curve segments, one less than the knot count.
            int n = knots.Length - 1;
            if (n < 1)
                throw new ArgumentException("At least two knot points required", "knots");
            // With two knots both control points lie on the line at one and two thirds; knots
            // (0,0) and (3,3) give (1,1) and (2,2).
            if (n == 1) { // Special case: Bezier curve should be a straight line.
                firstControlPoints = new Point[1];
                // 3P1 = 2P0 + P3
                firstControlPoints[0].X = (2 * knots[0].X + knots[1].X) / 3;
                firstControlPoints[0].Y = (2 * knots[0].Y + knots[1].Y) / 3;

                secondControlPoints = new System.Windows.Point[1];
                // P2 = 2P1 - P0
                secondControlPoints[0].X = 2 * firstControlPoints[0].X - knots[0].X;
                secondControlPoints[0].Y = 2 * firstControlPoints[0].Y - knots[0].Y;
                return;
            }

            // Calculate first Bezier control points
            double[] rhs = new double[n];

            // Set right hand side X values
            for (int i = 1; i < n - 1; i++)
                rhs[i] = 4 * knots[i].X + 2 * knots[i + 1].X;
            // First and last rows differ from the interior 4,2 weights because the curve ends have
            // natural boundary conditions.
            rhs[0] = knots[0].X + 2 * knots[1].X;
            rhs[n - 1] = (8 * knots[n - 1].X + knots[n].X) / 2.0;

            // Calculate first control points by solving system of linear equations in O(n) time
            double[] x = GetFirstControlPoints(rhs);

            // Set right hand side Y values
            for (int i = 1; i < n - 1; ++i)
                rhs[i] = 4 * knots[i].Y + 2 * knots[i + 1].Y;
            rhs[0] = knots[0].Y + 2 * knots[1].Y;
            rhs[n - 1] = (8 * knots[n - 1].Y + knots[n].Y) / 2.0;

            // Calculate y-values of first control points
            double[] y = GetFirstControlPoints(rhs);

            // One pair of control points per segment, so both arrays have n entries for n+1 knots.
            firstControlPoints = new Point[n];
            secondControlPoints = new Point[n];
            for (int i = 0; i < n; ++i) {
                // First control point
                firstControlPoints[i] = new Point(x[i], y[i]);

                // Second control point
                if (i < n - 1)
                    secondControlPoints[i] = new Point(2 * knots[i + 1].X - x[i + 1],
                                                    2 * knots[i + 1].Y - y[i + 1]);
                else // last segment of spine is a single knot
                    // P4 = ( Q4 + P3 ) / 2
                    secondControlPoints[i] = new Point((knots[n].X + x[n - 1]) / 2,
                                                    (knots[n].Y + y[n - 1]) / 2);
            }
        }

        /// <summary>
        /// Solves a tridiagonal system for one of X or Y coordinates.
        /// </summary>
        /// <param name="B">Right hand side of the equation system.</param>
        static double[] GetFirstControlPoints(double[] B) {
            // n is the segment count, the number of unknowns.
            int n = B.Length;
            double[] A = new double[n];
            double[] C = new double[n];
            double b = 2.0;

            // Forward sweep of the Thomas algorithm with diagonal 2 on the first row, 4 inside and
            // 3.5 on the last; the off diagonals are 1, so A and C are reused as the scaled right
            // side and the eliminated coefficients.
            A[0] = B[0] / b;

            for (int i = 1; i < n; ++i) {
                C[i] = 1 / b;
                b = (i < n - 1 ? 4.0 : 3.5) - C[i];
                A[i] = (B[i] - A[i - 1]) / b;
            }

            // Back substitution must run from the end towards index 0 because each entry needs the
            // already finished one after it.
            for (int i = 1; i < n; ++i)
                A[n - i - 1] -= C[n - i] * A[n - i];  // Backward Substitution

            return A;
        }
    } /* BezierSpline */
}
