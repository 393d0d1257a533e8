/*
 * Stores a two-dimensional grid of value-type elements as an ArrayList of row ArrayLists, and
 * factorizes a complex matrix in place to solve linear systems. TSimpleMatrix creates, copies,
 * grows and indexes the grid, and copies elements through MakeCopy. TSimpleMatrixUtilities runs in
 * two steps. First, DoolittleMethod turns A into packed L and U factors, with row pivoting, and
 * applies the same row swaps to b. Then SubstituteLU uses that LU and the reordered b to fill x.
 * The two calls must receive the same _firstIndex, and b must not change between them.
 */
using System;
using System.Collections;

namespace Utilities
{
    public class TSimpleMatrix<_ElementType> where _ElementType : struct
    {
        /// <summary>
        /// Each entry is itself an ArrayList that holds one row of boxed elements. All rows are
        /// expected to have the same length, because the column count is read from row 0 alone.
        /// </summary>
        ArrayList theList;
        public _ElementType initialValue;

        public TSimpleMatrix()
        {
            theList = new ArrayList();
        }

        public TSimpleMatrix(TSimpleMatrix<_ElementType> mat)
        {
            initialValue = this.MakeCopy(mat.initialValue);

            // Cells are then set by index, which on an ArrayList requires the slots to exist
            // already. This code therefore relies on MakeArrayList(n) returning a list with n
            // entries.
            theList = ArrayListHelper.MakeArrayList(mat.NumberOfRows);

            int row = mat.FirstRowIndex;
            for (; row <= mat.LastRowIndex; row++)
            {
                ArrayList rowList = (ArrayList)mat.theList[row];
                ArrayList newRowList = ArrayListHelper.MakeArrayList(mat.NumberOfColumns);
                int col = mat.FirstColumnIndex;
                for (; col <= mat.LastColumnIndex; col++)
                {
                    _ElementType t = (_ElementType)rowList[col];
                    newRowList[col] = MakeCopy(t);
                }
                theList[row] = newRowList;
            }
        }

        public TSimpleMatrix(int _rows, int _columns, _ElementType _initialValue)
        {

            initialValue = MakeCopy(_initialValue);

            theList = ArrayListHelper.MakeArrayList(_rows);

            int row = 0;
            for (; row < _rows; row++)
            {
                ArrayList rowList = ArrayListHelper.MakeArrayList(_columns);
                int col = 0;
                for (; col < _columns; col++)
                {
                    rowList[col] = MakeCopy(_initialValue);
                }
                theList[row] = rowList;
            }
        }

        /// <summary>
        /// Looks up a constructor that takes the element type itself. If one is found, it is
        /// invoked to produce a copy.
        /// </summary>
        public _ElementType MakeCopy(_ElementType _val)
        {
            Type t = typeof(_ElementType);
            System.Reflection.ConstructorInfo copyConstructor = t.GetConstructor(new Type[] { typeof(_ElementType) });
            // A struct without a copy constructor, such as double, is copied by being passed in.
            return (copyConstructor == null) ? _val : (_ElementType)copyConstructor.Invoke(new object[] { _val });
        }


        /// <summary>
        /// Only grows the matrix; a negative or zero delta adds nothing in that direction. Existing
        /// rows are widened first, and then new full-width rows are appended. For example,
        /// extending a 2x2 matrix to 3x4 appends cells 2 and 3 to rows 0 and 1, then adds row 2
        /// with 4 cells, each cell filled from _value.
        /// </summary>
        public void Extend(int newRowLength, int newColumnLength, _ElementType _value)
        {
            int rowDelta = newRowLength - NumberOfRows;
            int colDelta = newColumnLength - NumberOfColumns;

            // These indices are computed before any growth, so they refer to the old size.
            int firstNewRow = LastRowIndex + 1;
            int lastNewRow = firstNewRow + rowDelta - 1;
            int firstNewCol = LastColumnIndex + 1;
            int lastNewCol = firstNewCol + colDelta - 1;

            if (NumberOfRows > 0 && colDelta > 0)
            {
                int row = FirstRowIndex;
                for (; row <= LastRowIndex; row++)
                {
                    ArrayList rList = (ArrayList)theList[row];
                    for (int col = firstNewCol; col <= lastNewCol; col++)
                    {
                        rList.Add(MakeCopy(_value));
                    }
                }
            }

            if (rowDelta > 0)
            {
                for (int row = firstNewRow; row <= lastNewRow; row++)
                {
                    // By this point NumberOfColumns already reflects the widened rows, so the new
                    // row matches them.
                    ArrayList rowList = ArrayListHelper.MakeArrayList(Math.Max(NumberOfColumns, lastNewCol + 1));
                    for (int col = FirstColumnIndex; col <= lastNewCol; col++)
                    {
                        rowList[col] = MakeCopy(_value);
                    }
                    theList.Add(rowList);
                }
            }
        }

        public void SwapRowValues(int rowIndex1, int rowIndex2)
        {
            // Whole row lists are exchanged, so this costs the same whatever the column count.
            ArrayList tempRow = (ArrayList)this.theList[rowIndex1];
            this.theList[rowIndex1] = this.theList[rowIndex2];
            this.theList[rowIndex2] = tempRow;
        }

        public int NumberOfRows
        {
            get
            {
                return theList.Count;
            }
        }

        public int FirstRowIndex
        {
            get
            {
                return 0;
            }
        }

        public int LastRowIndex
        {
            get
            {
                return NumberOfRows - 1;
            }
        }

        public int NumberOfColumns
        {
            get
            {
                // An empty matrix reports 0 columns, so LastColumnIndex is -1.
                if (!(NumberOfRows > 0)) return 0;
                ArrayList rowList = (ArrayList)theList[0];
                return rowList.Count;
            }
        }

        public int FirstColumnIndex
        {
            get
            {
                return 0;
            }
        }

        public int LastColumnIndex
        {
            get
            {
                return (NumberOfColumns - 1);
            }
        }

        public _ElementType this[int rowIndex, int colIndex]
        {
            get { return ValueAt(rowIndex, colIndex); }
            set { SetValue(rowIndex, colIndex, value); }
        }

        public _ElementType ValueAt(int rowIndex, int colIndex)
        {
            ArrayList rList = (ArrayList)this.theList[rowIndex];
            return (_ElementType)rList[colIndex];
        }

        public void SetValue(int rowIndex, int colIndex, _ElementType value)
        {
            ArrayList rList = (ArrayList)this.theList[rowIndex];
            rList[colIndex] = value;

        }
    }

    public class TSimpleMatrixUtilities
    {
        public TSimpleMatrixUtilities() { }

        /// <summary>
        /// Processes the matrix column by column. For column K, it first completes the U entries
        /// above the diagonal, then the unscaled entries on and below the diagonal. It next swaps
        /// in the row whose entry in column K has the largest magnitude, and finally divides the
        /// entries below the diagonal by the pivot. L has an implied unit diagonal and is stored
        /// below U in A. For example, [[1,2],[3,4]] becomes [[3,4],[1/3,2/3]] and swaps b[0] with
        /// b[1]. The result is 1 on success and 0 on a zero pivot.
        /// </summary>
        public static int DoolittleMethod(TSimpleMatrix<TComplex> A, TSimpleArray<TComplex> b, int _firstIndex)
        {
            TComplex sum;

            for (int _K = _firstIndex; _K <= A.LastRowIndex; _K++)
            {
                for (int _I = _firstIndex; _I < _K; _I++)
                {
                    // Each accumulation starts from a copy of initialValue, so that value acts as
                    // the starting sum.
                    sum = A.MakeCopy(A.initialValue);
                    for (int _J = _firstIndex; _J < _I; _J++)
                    {
                        TComplex term = A.ValueAt(_I, _J) * A.ValueAt(_J, _K);
                        sum = sum + term;
                    }
                    TComplex difference = A.ValueAt(_I, _K) - sum;
                    A.SetValue(_I, _K, difference);
                }

                for (int _I = _K; _I <= A.LastRowIndex; _I++)
                {
                    sum = A.MakeCopy(A.initialValue);
                    for (int _J = _firstIndex; _J < _K; _J++)
                    {
                        TComplex term = A.ValueAt(_I, _J) * A.ValueAt(_J, _K);
                        sum = sum + term;
                    }
                    TComplex difference = A.ValueAt(_I, _K) - sum;
                    A.SetValue(_I, _K, difference);
                }

                double maxValue = TComplex.ValueOfAbs(A.ValueAt(_K, _K));
                int pivotRow = _K;
                for (int _I = _K + 1; _I <= A.LastRowIndex; _I++)
                {
                    double tempValue = TComplex.ValueOfAbs(A.ValueAt(_I, _K));
                    if (tempValue > maxValue)
                    {
                        maxValue = tempValue;
                        pivotRow = _I;
                    }
                }

                if (pivotRow != _K)
                {
                    // The swap moves the whole row, including the L multipliers already stored for
                    // earlier columns, and b is swapped to match.
                    A.SwapRowValues(pivotRow, _K);
                    TComplex swap = b[_K];
                    b[_K] = b[pivotRow];
                    b[pivotRow] = swap;
                }

                // The last column has no entries below it to scale, so its pivot is never tested
                // for zero here.
                if (_K < A.LastRowIndex)
                {
                    TComplex pivot = A.ValueAt(_K, _K);
                    if (pivot == 0.0) return 0;     // LU factorization failed
                    for (int _I = _K + 1; _I <= A.LastRowIndex; _I++)
                    {
                        TComplex multiplier = A.ValueAt(_I, _K) / pivot;
                        A.SetValue(_I, _K, multiplier);
                    }
                }
            }
            return 1;   //LU factorization (in situ) is done!
        }

        /// <summary>
        /// First, forward substitution through the unit lower triangle, with no division, fills y
        /// from b. Then back substitution through U fills x. b must already be in the row order
        /// left by DoolittleMethod. The temporary y is sized from x.NumberOfEntries, and the method
        /// always returns 1.
        /// </summary>
        public static int SubstituteLU(TSimpleArray<TComplex> b, TSimpleMatrix<TComplex> LU, TSimpleArray<TComplex> x, int _firstIndex)
        {
            TComplex temp;
            TSimpleArray<TComplex> y = new TSimpleArray<TComplex>(x.NumberOfEntries, LU.initialValue, true, new TSimpleArray<TComplex>.CompareDelegate(TComplex.Compare));

            for (int _I = _firstIndex; _I <= LU.LastRowIndex; _I++)
            {
                temp = b[_I];
                for (int _J = _I - 1; _J > _firstIndex - 1; _J--)
                {
                    TComplex term = LU.ValueAt(_I, _J) * y[_J];
                    temp -= term;
                }
                y[_I] = temp;
            }

            for (int _I = LU.LastRowIndex; _I >= _firstIndex; _I--)
            {
                temp = y[_I];
                for (int _J = _I + 1; _J <= LU.LastRowIndex; _J++)
                {
                    TComplex term = LU.ValueAt(_I, _J) * x[_J];
                    temp -= term;
                }

                TComplex diagonal = LU.ValueAt(_I, _I);
                // A zero diagonal in U sets that x entry to zero rather than dividing by it.
                if (diagonal == 0.0) x[_I] = new TComplex(0, 0);
                else x[_I] = temp / diagonal;
            }
            return 1;   // solution has been obtained
        }
    }
}
