using Utilities;

// each generated object will be assigned a unique object id number.  Basic
//      Objects in other applications can use this logic to keep track of objects.

namespace DrawToolsLib
{
    public class TBasicObjectId
    {
        private int fId;

        /// <summary>
        /// Id -1 stands for "no object", and shares its value with the default constructor.
        /// </summary>
        public static readonly
        TBasicObjectId
        nilBasicObjectId = new TBasicObjectId(-1);

        /// <summary>
        /// This counter is shared by the whole process. Reset and SetNextObjectId can hand out ids
        /// that are already in use, unless the caller reconciles them with the objects that exist.
        /// </summary>
        static private int nextObjectId = 0;

        public int Id
        {
            get {return fId;}
            set { fId = value;}
        }

        public TBasicObjectId()
        {
            Id = -1;
        }

        public TBasicObjectId(int _id)
        {
            Id = _id;
        }

        public TBasicObjectId(TBasicObjectId _id)
        {
            Id = _id.Id;
        }

        /// <summary>
        /// Compares by Id value, not by reference; null operands are equal only to null.
        /// </summary>
        public static bool operator ==(TBasicObjectId left, TBasicObjectId right)
        {
            bool result = (ReferenceEquals(left, null) || ReferenceEquals(right, null)) ? ReferenceEquals(left, right) : (left.Id == right.Id);

            return result;
        }

        public static bool operator !=(TBasicObjectId left, TBasicObjectId right)
        {
            bool result = (ReferenceEquals(left, null) || ReferenceEquals(right, null)) ? !ReferenceEquals(left, right) : (left.Id != right.Id);

            return result;
        }

        public override bool Equals(object obj)
        {
            TBasicObjectId other = obj as TBasicObjectId;

            return !ReferenceEquals(other, null) && (this == other);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public static void Reset()
        {
            nextObjectId = 0;
        }

        public static int ValueOfNextObjectId()
        {
            return nextObjectId;
        }

        public static void SetNextObjectId(int id)
        {
            nextObjectId = id;
        }

        /// <summary>
        /// Raises the counter past thisId and never lowers it. Example: with nextObjectId at 5,
        /// passing 7 makes the next allocation 8, while passing 3 leaves it at 5.
        /// </summary>
        public static void SetNextObjectIdGreaterThan(int thisId)
        {
            if (thisId >= nextObjectId)
            {
                nextObjectId = thisId + 1; // +1 because "Allocate" increments AFTER
            }
        }

        public static TBasicObjectId AllocateObjectId()
        {
            TBasicObjectId obj = new TBasicObjectId(nextObjectId);

            nextObjectId++;

            return obj;
        }

        public void Input(ref ctistream iStream)
        {
            int i;

            iStream.Input(out i);

            Id = i;
            // Ids allocated after a load must not repeat the ids read.
            SetNextObjectIdGreaterThan(i);
        }

        public void Output(ref ctostream oStream)
        {
            int i = Id;

            oStream.Output(i);
        }
    }
}
