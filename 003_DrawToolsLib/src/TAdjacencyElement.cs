using System.Windows;

using Utilities;

namespace DrawToolsLib
{
    /// <summary>
    /// One adjacency entry: the object holding the adjacent line, its sign in the current sum, and
    /// list ids per terminal.
    /// </summary>
    public class TAdjacencyElement
    {
        private const int doubleAllocationLimit = 50;
        public int numberOfTerminals;
        public int[] listIdArray;
        public TBasicObject obj;        // the object that holds our line that is adjacent
        public int sign;  // either +1 or -1 for the superposition sum of current

        public TAdjacencyElement(int _numberOfTerminals, int _listId, TBasicObject _obj, int _sign)
        {
            _TAdjacencyElement(_numberOfTerminals, _listId, _obj, _sign);
        }

        public TAdjacencyElement(int _numberOfTerminals, int[] _listIdArray, TBasicObject _obj, int _sign)
        {
            _TAdjacencyElement(_numberOfTerminals, _listIdArray, _obj, _sign);
        }

        /// <summary>
        /// obj is shared with the source element, not copied.
        /// </summary>
        public TAdjacencyElement(TAdjacencyElement _adjElem)
        {
            _TAdjacencyElement(_adjElem.numberOfTerminals, _adjElem.listIdArray, _adjElem.obj, _adjElem.sign);
        }

        private void _TAdjacencyElement(int _numberOfTerminals, int _listId, TBasicObject _obj, int _sign)
        {
            numberOfTerminals = _numberOfTerminals;
            // Sized numberOfTerminals + 1. This overload fills only slot 0, and the rest stay 0.
            listIdArray = new int[numberOfTerminals + 1];
            listIdArray[0] = _listId; // only first item is valid
            obj = _obj;// the object our field belongs to
            sign = _sign;
        }

        private void _TAdjacencyElement(int _numberOfTerminals, int[] _listIdArray, TBasicObject _obj, int _sign)
        {
            numberOfTerminals = _numberOfTerminals;
            listIdArray = new int[numberOfTerminals + 1];
            // Copies the first numberOfTerminals ids into a new array, so the copy never shares
            // the source array. The source needs at least that many entries, and the last slot
            // stays 0.
            for (int i = 0; i < numberOfTerminals; i++)
            {
                listIdArray[i] = _listIdArray[i];
            }
            obj = _obj;// the object our field belongs to
            sign = _sign;
        }
    }
}
