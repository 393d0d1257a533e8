namespace Utilities
{
    using System;
    using System.Collections;
    using System.Linq;


    /// <summary>
    /// This static class implements support methods required by the TSimpleArray&lt;T&gt;
    /// You should specify a comparison function for a new Simple Array if you are 
    /// going to do functions like Contains, RemoveAll, Min, Max, or any other function that requires comparison of array members
    /// </summary>
    public class TSimpleArraySupport
    {
	    public TSimpleArraySupport()
	    {
	    }

	    //  This function compares two "int" values.  
	    // It is used when you are dealing with arrays of integers with functions such as Contains, RemoveAll, etc.  
	    // you can specify this as the comparison function when creating a TSimpleArray<int>

	    public static int IntCompareFunction(int left, int right)
	    {
		    // Returns a sign rather than left - right, so extremes such as int.MinValue cannot
		    // overflow the result.
		    if (left < right) return -1;
		    if (left==right) return 0;
		    return 1;
	    }

	    /// <summary>
	    /// This function compares two "double" values  
	    /// It is used when you are dealing with arrays of doubles with functions such as Contains, RemoveAll, etc.  
	    /// You can specify this as the comparison function when creating a TSimpleArray&lt;double&gt;
        /// </summary>
	    public static int DoubleCompareFunction(double left, double right)
	    {
		    // Any comparison involving NaN is false, so a NaN on either side returns 1 and never
		    // matches in Contains or RemoveAll.
		    if (left<right) return -1;	
		    if (left==right) return 0;	
		    return 1;
	    }

        /// <summary>
        /// Returns a new empty int array. 
        /// </summary>
        /// <returns>An empty int array.</returns>
	    public static TSimpleArray<int> IntDefaultArray()
	    {
            // The initial value 0 is what Pop, FifoPop, Min and Max return when the array is
            // empty.
            return new TSimpleArray<int>(0, 0, true, IntCompareFunction);
        }

        /// <summary>
        /// Returns a new empty double array.
        /// </summary>
        /// <returns>An empty double array.</returns>
	    public static TSimpleArray<double> DoubleDefaultArray()
	    {
            return new TSimpleArray<double>(0, 0.0, true, DoubleCompareFunction);
        }

        /// <summary>
        /// A static method to take an array of integers and output it to the device defined by the stream parameter
        /// Example of how to figure out how to do that in your own classes. 
        /// </summary>
        /// <param name="os">The output stream. ctostream</param>
        /// <param name="_sa">The simple array</param>

        public static void OutputArray(ref ctostream os, TSimpleArray<int> _sa)
        {
            // Writes the form (count:item,item,...), e.g. (3:1,2,3); an empty array gives (0:).
            os.Output('(');
            os.Output(_sa.NumberOfEntries);
            os.Output(':');
            if (_sa.NumberOfEntries > 0) os.Output(_sa[_sa.FirstIndex]);
            for (int i=_sa.FirstIndex+1; i<=_sa.LastIndex; i++)
            {
                os.Output(',');
                os.Output(_sa[i]);
            }
            os.Output(')');
        }

        /// <summary>
        /// A static method to take a stream semantically defining an int simple array and input it from a stream. 
        /// Example of how to create support methods for your own class. 
        /// </summary>
        /// <param name="iStream"></param>
        /// <param name="_sa"></param>

        public static void InputArray(ref ctistream iStream, TSimpleArray<int> _sa)
        {
            // Flushing first makes the read replace the contents instead of appending to them.
            _sa.Flush();
            char c;
            iStream.Input(out c); // get (

            int size; // read its size
            iStream.Input(out size);
            iStream.Input(out c); // get :

            int item;
            // An empty array has no items, so its closing ')' is read here; otherwise the
            // character read after the last item consumes it.
            if (size <= 0) iStream.Input(out c); // get )
            for (int i=1;i <= size ; i++)
            {
                iStream.Input(out item);
                iStream.Input(out c); // get , or )
                _sa.Push(item);
            }

        }
    }

    /// <summary>
    /// A generic implementation of a simple array encapsulated in an ArrayList shell.<br/>
    /// The specification of T : new means that T should have a public, default constructor.<br/>
    /// Regardless of type each TSimpleArray instance is zero based.<br/>
    /// In addition, each instance is valid, from class creation forward.<br/>
    /// Normally, you define a class X, then you can declare simple array objects of type TSimpleArray&lt;X&gt;.<br/>
    /// For reference types, class X should define a copy constructor X(X x) so that items can be deeply copied.<br/>
    /// </summary>

    public class TSimpleArray<T>
        where T : new()
    {
        /// <summary>
        /// Deep copy: each entry and the initial value go through CopyT, while the compare delegate
        /// is shared with the source.
        /// </summary>
        public TSimpleArray(TSimpleArray<T> sa)
        {
            // Sized with null slots up front so items[i] can be assigned by index below.
            items = ArrayListHelper.MakeArrayList(sa.NumberOfEntries);
            // Must be set before any CopyT call, because CopyT branches on it.
            isValueType = sa.isValueType;
            initialValue = CopyT(sa.initialValue);
            compareFunction = sa.compareFunction;
            for (int i = sa.FirstIndex; i <= sa.LastIndex; i++)
            {
                items[i] = CopyT(sa[i]);
            }
        }

        /// <summary>
        /// Value types are copied by assignment. Reference types are copied through a public T(T)
        /// constructor. If there is no such constructor, or it throws, the result is a fresh new
        /// T() holding none of t's data. The branch follows the caller's flag, not the real kind of
        /// T.
        /// </summary>
        private T CopyT(T t)
        {
            T copy;
            if (isValueType)
                copy = t;
            else
            {
                try
                {
                    Type[] argTypes = { typeof(T) };
                    var ctor = typeof(T).GetConstructor(argTypes);
                    object[] args = { t };
                    copy = (T)ctor.Invoke(args);

                }
                catch { copy = new T(); }
            }
            return copy;
        }

        /// <summary>
        /// Each entry receives its own copy of _initialValue, so reference-type entries never share
        /// one object.
        /// </summary>
        public TSimpleArray(int _entries, T _initialValue,
                        bool _isValueType,
                        CompareDelegate _compareFunction)
        {
            items = ArrayListHelper.MakeArrayList(_entries);
            // Set before CopyT is first called, for the same reason as in the copy constructor.
            isValueType = _isValueType;
            initialValue = CopyT(_initialValue);
            compareFunction = _compareFunction;
            // With _entries 0, LastIndex is -1, so no entry is filled.
            for (int i = FirstIndex; i <= LastIndex; i++)
            {
                items[i] = CopyT(_initialValue);
            }
        }

        /// <summary>
        /// The first index of the simple array i.e. 0
        /// </summary>

        public int FirstIndex { get { return 0; } }

        /// <summary>
        /// The last index of the simple array i.e. FirstIndex+NumberOfEntries-1
        /// </summary>

        public int LastIndex { get { return FirstIndex + NumberOfEntries - 1; } }


        /// <summary>
        /// The number of entries in the simple array
        /// </summary>
        public int NumberOfEntries { get { if (items == null) return 0; return items.Count; } }


        /// <summary>
        /// The initial value of the simple array.<br/>
        /// For reference types the entries are copies of the initial value, not the initial value itself.
        /// </summary>

        public T InitialValue { get { return initialValue; } }

        /// <summary>
        /// Whether the type of the item is a value type or reference type
        /// </summary>

        public bool IsValueType { get { return isValueType; } }

        /// <summary>
        /// Tests whether or not the simple array instance is empty.
        /// </summary>
        ///
        public bool IsEmpty { get { return NumberOfEntries <= 0; } }

        /// <summary>
        /// The Compare function property for the simple array.<br/>
        /// If you do not specify this at creation time then functions like Contains, RemoveAll, Min and Max<br/>
        /// will not work properly.   For value types like int or double you can specify TSimpleArraySupport.IntCompareFunction<br/>
        /// or TSimpleArraySupport.DoubleCompareFunction as your CompareFunction.<br/>
        /// For your custom classes you should write your own static compare function and instantiate the simple array<br/>
        /// with that function.
        /// </summary>
        public CompareDelegate CompareFunction { get { return compareFunction; } }


        /// <summary>
        /// The indexed member of the simple array.  Works against bounds checking - 0 .. NumberOfEntries-1
        /// </summary>
        /// <exception cref="System.ArgumentException">
        /// This exception is thrown if the input parameter i is outside the bounds of the array
        /// </exception>
        public T this[int i]
        {
            get
            {
                    // ArrayList throws ArgumentOutOfRangeException, a kind of ArgumentException,
                    // for an index outside 0 .. NumberOfEntries-1.
                    return (T)(items[i]);
            }

            set
            {

                    // Stores the value as given with no CopyT, unlike the constructors and Extend.
                    items[i] = value;
            }
        }


        ///<summary>
        /// A test for whether or not an integer is in range for public indexed property access<br/>
        /// Convenience property.
        /// </summary>
        /// <param name="i">The index to test</param>
        /// <returns>True if the index is inside the bounds of the array i.e. FirstIndex .. LastIndex, else false</returns>
        public bool IsInIndexRange(int i)
        {
            // On an empty array LastIndex is -1, so every index is out of range.
            if (i < FirstIndex || i > LastIndex) return false;
            return true;
        }

        ///<summary>
        /// Adds an object to the end of the simple array
        /// </summary>
        /// <param name="obj">The object to add to the end of the simple array</param>
        public void Add(T obj)
        { items.Add(obj); }

        ///<summary>
        /// Adds an object to any arbitrary location in the simple array.
        /// Extends/shifts the simple array as required.
        /// </summary>
        /// <param name="obj">Parameter containing the object to add to the simple array</param>
        /// <param name="index">Parameter containing index to insert the object at</param>
        /// <exception cref="System.ArgumentException">
        /// This exception is thrown if the index is outside the bounds of the array
        /// </exception>
        public void AddAt(T obj, int index)
        { items.Insert(index, obj); }


        ///<summary>
        /// Copies the simple array to the specified array
        /// </summary>
        /// <param name="obj">The target or destination array</param>
        public void CopyTo(T[] obj)
        { items.CopyTo(obj); }


        ///<summary>
        /// Detaches an indexed entry in the simple array.<br/>
        /// The array is compressed as required.
        /// </summary>
        /// <param name="index">The index to detach</param>
        /// <exception cref="System.ArgumentException">
        /// Thrown if the index is outside the bounds of the array
        /// </exception>
        public void Detach(int index)
        { items.RemoveAt(index); }


        ///<summary>
        /// Extends the simple array as required.
        /// </summary>
        /// <param name="newLength">Parameter containing the new desired length of the simple array</param>
        /// <param name="val">Parameter containing the value to use to intitialize the extended elements</param>
        public void Extend(int newLength, T val)
        {
            // Never shrinks; a newLength at or below the current count does nothing.
            if (newLength <= NumberOfEntries) return;
            int n = newLength - NumberOfEntries;
            for (int i = 1; i <= n; i++)
            {
                // Every new slot gets its own copy of val. Example: with 3 entries, Extend(5, v)
                // pushes two copies, at indexes 3 and 4.
                Push(CopyT(val));
            }
        }

        ///<summary>
        /// Resets the array back to zero length
        /// </summary>

        public void Flush()
        { items.Clear(); }


        /// <summary>
        /// Adds to the end of the sequential array - Push(item)
        /// </summary>
        /// <param name="obj">The object to add to the end of the sequential array</param>
        public void Push(T obj)
        { int ix = items.Add(obj); }

        /// <summary>
        /// Takes the last entry off the sequential array - Pop()
        /// </summary>
        /// <returns>The last entry of the simple array</returns>

        public T Pop()
        {
            // On empty this returns the InitialValue object itself, not a copy, and the caller
            // cannot tell it apart from a stored entry.
            if (NumberOfEntries <= 0) return InitialValue;
            // The entry is read before RemoveAt, because LastIndex drops by one after removal.
            T obj = this[LastIndex];
            items.RemoveAt(LastIndex);
            return obj;
        }

        /// <summary>
        /// Takes the first entry off the sequential array. - FifoPop()
        /// </summary>
        /// <returns>The first entry of the simple array</returns>

        public T FifoPop()
        {
            // Same empty rule as Pop. Removing index 0 shifts every remaining entry down by one.
            if (NumberOfEntries <= 0) return InitialValue;
            T obj = this[FirstIndex];
            items.RemoveAt(FirstIndex);
            return obj;
        }

        /// <summary>
        /// Formats the simple array into a string with start, delimiter, and end characters.
        /// This routine applies ToString() to every item in the array.<br/>
        /// Overriden ToString methods will only be applied if they are properly overriden in the classes under test.
        /// An example of a simple array string output is: {1,2,3}
        /// </summary>
        /// <param name="str">The output string returned as argument by reference</param>
        /// <param name="startChar">The start string to be placed at the beginning of the resulting string</param>
        /// <param name="delimiterChar">The item separator string to be placed in-between items in the resulting output string</param>
        /// <param name="endChar">The end sequence string to be placed at the end of the output string</param>

        public void Format(ref string str, string startChar, string delimiterChar, string endChar)
        {
            // Null start, delimiter or end strings count as empty. Example: "{", ",", "}" on 1,2,3
            // gives {1,2,3}. Any null entry throws on ToString.
            string s = "";
            if (startChar != null) s += startChar;
            if (NumberOfEntries > 0) s += this[FirstIndex].ToString();
            for (int i = FirstIndex + 1; i <= LastIndex; i++)
            {
                s = s + (delimiterChar==null?"":delimiterChar) + this[i].ToString();
            }
            if (endChar != null) s += endChar;
            str = s;
        }

        /// <summary>
        /// Gets the minimum item in the simple array.<br/>
        /// Applies the compare function repeatedly to all items in the simple array.<br/>
        /// This is why you must supply a suitable compare function if you do not already have one.
        /// </summary>
        /// <returns>The least item in the simple array</returns>

        public T Min()
        {
            // Empty returns InitialValue, and a single entry returns without calling
            // CompareFunction. From two entries on, CompareFunction must be set. The strict <
            // keeps the earliest of equal minima.
            if (NumberOfEntries == 0) return InitialValue;
            if (NumberOfEntries == 1) return this[FirstIndex];
            T min = this[FirstIndex];
            for (int i = FirstIndex + 1; i <= LastIndex; i++)
                if (CompareFunction(this[i], min) < 0) min = this[i];
            return min;
        }

        /// <summary>
        /// Gets the maximum item in the simple array.<br/>
        /// Applies the compare function repeatedly to all items in the simple array.<br/>
        /// This is why you must supply a suitable compare function if you do not already have one.
        /// </summary>
        /// <returns>The greatest item in the simple array</returns>

        public T Max()
        {
            // Same rules as Min; the strict > keeps the earliest of equal maxima.
            if (NumberOfEntries == 0) return InitialValue;
            if (NumberOfEntries == 1) return this[FirstIndex];
            T max = this[FirstIndex];
            for (int i = FirstIndex + 1; i <= LastIndex; i++)
                if (CompareFunction(this[i], max) > 0) max = this[i];
            return max;
        }

        /// <summary>
        /// Tests the simple array for containment of an argument (item)<br/>   
        /// Applies the compare function to every item in the simple array.<br/>
        /// Returns true if the item is contained in the array<br/>
        /// This is why you must supply a suitable compare function if you do not already have one.
        /// </summary>
        /// <param name="_val">The argument to search the simple array for.</param>
        /// <returns>True if the argument is contained in the simple array else false</returns>

        public bool Contains(T _val)
        {
            // A null CompareFunction is only safe while the array is empty.
            if (NumberOfEntries == 0) return false;
            for (int i = FirstIndex; i <= LastIndex; i++)
                if (CompareFunction(this[i], _val) == 0) return true;
            return false;
        }

        /// <summary>
        /// Removes any/all instances of the argument from the simple array.<br/>
        /// Applies the compare function to every item in the simple array.<br/>
        /// Removes any matching items from the simple array and compresses the array<br/>
        /// This is why you must supply a suitable compare function if you do not already have one.
        /// </summary>
        /// <param name="_val">The item to remove from the simple array.</param>

        public void RemoveAll(T _val)
        {
            // LastIndex is re-read on every pass, because each Detach shortens the array.
            if (NumberOfEntries == 0) return;
            int i = FirstIndex;
            while (i <= LastIndex)
            {
                // a detach compacts the array, so the same index is examined again
                if (CompareFunction(this[i], _val) == 0)
                    Detach(i);
                else
                    i++;
            }
        }


        /// <summary>
        /// Both constructors set this list, so it is never null after construction.
        /// </summary>
        private ArrayList items;
        private T initialValue;
        private bool isValueType;
        private CompareDelegate compareFunction;
        /// <summary>
        /// Contract: negative if left sorts first, zero if equal, positive otherwise. Contains and
        /// RemoveAll only test for zero.
        /// </summary>
        public delegate int CompareDelegate(T left, T right);
    }
}
