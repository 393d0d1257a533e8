using System;
using System.IO;
using Utilities;
using Xunit;

namespace CircuitShop.Tests
{
    public class UtilitiesTests
    {
        static TSimpleMatrix<TComplex> Matrix(TComplex[,] a)
        {
            var m = new TSimpleMatrix<TComplex>(a.GetLength(0), a.GetLength(1), new TComplex(0.0));
            for (int r = 0; r < a.GetLength(0); r++)
                for (int c = 0; c < a.GetLength(1); c++) m.SetValue(r, c, a[r, c]);
            return m;
        }

        static TSimpleArray<TComplex> Vector(params TComplex[] v)
        {
            var a = new TSimpleArray<TComplex>(0, new TComplex(0.0), true, TComplex.Compare);
            foreach (var c in v) a.Push(c);
            return a;
        }

        // The node equations of a circuit are solved by an LU factorization with row pivoting.
        [Fact]
        public void LuSolveOfComplexSystemGivesKnownAnswer()
        {
            // A * (1, j) = b; |3| > |1+j| makes the solver swap the rows.
            var A = Matrix(new TComplex[,] { { new TComplex(1, 1), 2.0 }, { 3.0, new TComplex(4, -1) } });
            var b = Vector(new TComplex(1, 3), new TComplex(4, 4));
            var x = Vector(0.0, 0.0);

            Assert.Equal(1, TSimpleMatrixUtilities.DoolittleMethod(A, b, 0));
            TSimpleMatrixUtilities.SubstituteLU(b, A, x, 0);

            Assert.Equal(1.0, x[0].re, 9);
            Assert.Equal(0.0, x[0].im, 9);
            Assert.Equal(0.0, x[1].re, 9);
            Assert.Equal(1.0, x[1].im, 9);

            // A matrix of plain numbers has no copy constructor to call.
            var plain = new TSimpleMatrix<double>(2, 2, 1.5);
            Assert.Equal(1.5, new TSimpleMatrix<double>(plain)[1, 1]);
        }

        [Fact]
        public void LuFactorizationOfSingularMatrixFails()
        {
            // No row can give a pivot for the first unknown.
            var A = Matrix(new TComplex[,] { { 0.0, 2.0 }, { 0.0, 4.0 } });
            Assert.Equal(0, TSimpleMatrixUtilities.DoolittleMethod(A, Vector(1.0, 2.0), 0));
        }

        [Fact]
        public void ComplexDivisionRules()
        {
            // Impedance V/I with no current is 0, not a division by zero.
            TComplex z = TComplex.SafeDivision(new TComplex(5, 1), new TComplex(0, 0));
            Assert.True(z == 0.0);

            // (2+4j)/(1-1j) = -1+3j
            z = TComplex.SafeDivision(new TComplex(2, 4), new TComplex(1, -1));
            Assert.Equal(-1.0, z.re, 12);
            Assert.Equal(3.0, z.im, 12);

            // Current through a reactance: V / (jX); 10 V across 5 ohm of inductive reactance lags by 90 degrees.
            TComplex i = TComplex.DivideByImaginary(new TComplex(10, 0), 5.0);
            Assert.Equal(0.0, i.re, 12);
            Assert.Equal(-2.0, i.im, 12);

            double mag = 0, ang = 0;
            i.MagnitudeAndAngleOf(ref mag, ref ang, TComplex.TAngleType.angleInDegrees);
            Assert.Equal(2.0, mag, 12);
            Assert.Equal(-90.0, ang, 9);

            var polar = new TComplex(2.0, Math.PI / 2, TComplex.TAngleType.angleInRadians);
            Assert.Equal(0.0, polar.re, 12);
            Assert.Equal(2.0, polar.im, 12);
            Assert.False(polar.IsReal);

            // A two-terminal voltage is the higher node voltage less the lower: 0 V is above -5 V.
            Assert.True(new TComplex(0.0) > new TComplex(-5.0));
            Assert.True(new TComplex(1, 2) > new TComplex(1, -3));
        }

        [Fact]
        public void SimpleArrayRulesTheSolverRestsOn()
        {
            // Each entry is a copy of the initial value; Extend appends copies and never shrinks.
            var a = new TSimpleArray<TComplex>(2, new TComplex(1, 1), true, TComplex.Compare);
            a.Extend(4, new TComplex(2, 0));
            a.Extend(3, new TComplex(9, 9));
            Assert.Equal(4, a.NumberOfEntries);
            Assert.Equal(2.0, a[3].re);
            Assert.True(a.Contains(new TComplex(2, 0)));

            a.RemoveAll(new TComplex(1, 1));
            Assert.Equal(2, a.NumberOfEntries);

            // An empty array pops its initial value.
            a.Flush();
            Assert.Equal(1.0, a.Pop().im);
        }

        // Drawings are saved as text through ctostream and read back through ctistream.
        [Fact]
        public void StreamRoundTripOfNumbersAndStrings()
        {
            string file = Path.GetTempFileName();
            try
            {
                var os = new ctostream();
                Assert.Equal(0, os.Open(file, false));
                os.Output(42);
                os.Output(-3.25);
                os.Output(true);
                os.OutputLengthAndString("a resistor label");
                os.OutputNewLine();
                os.Output(7u);
                os.Close();

                var inp = new ctistream();
                Assert.Equal(0, inp.Open(file, false));
                int i; double d; bool b; string s; uint u;
                inp.Input(out i);
                inp.Input(out d);
                inp.Input(out b);
                inp.InputLengthAndString(out s);
                inp.Input(out u);
                inp.Close();

                Assert.Equal(42, i);
                Assert.Equal(-3.25, d);
                Assert.True(b);
                Assert.Equal("a resistor label", s);
                Assert.Equal(7u, u);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void StreamInputRangeAndBadData()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "12 x 5 ");
                var inp = new ctistream();
                inp.Open(file, false);
                int i;
                Assert.Throws<Exception>(() => { int j; inp.Input(out j, 0, 10); });
                inp.Input(out i);
                Assert.Equal(0, i);   // unparsable text reads as 0
                inp.Close();
            }
            finally { File.Delete(file); }
        }
    }
}
