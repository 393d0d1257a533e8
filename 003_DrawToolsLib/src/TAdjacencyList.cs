/*
 * Keeps, for one circuit object or node, a list of adjacency elements that record which other
 * objects it touches and by which list ids, together with its circuit node number and its grounded
 * and disconnected flags. Every constructor goes through SetAttributes, which builds a fresh list
 * from copies of the given elements, so two lists made from one another do not share element
 * objects. The lookup methods scan the list in order and return the first match. They answer with
 * a list id stored in the element, not with the element's position in the list.
 */
namespace DrawToolsLib {
   #region class TAdjacencyList
   public class TAdjacencyList {
      #region Data
      private TBasicObject          dataObj;
      private TBasicObjectId        dataNodeId1;
      private int                   dataCircuitNodeId;
      private bool                  dataIsGrounded;
      private bool                  dataIsDisconnected;
      /// <summary>
      /// Not null after construction, because SetAttributes always assigns a new ArrayList, which
      /// stays empty when no source list is given.
      /// </summary>
      private System.Collections.ArrayList dataAdjacencyElementList;
      #endregion
      #region Construction / Destruction
      public TAdjacencyList() {
         SetAttributes( null, TBasicObjectId.nilBasicObjectId, 0,
                        false, false, null );
      }
      /// <summary>
      /// The element list is rebuilt by SetAttributes, so adding to either list afterwards leaves
      /// the other unchanged.
      /// </summary>
      public TAdjacencyList( TAdjacencyList adjList ) {
         SetAttributes( adjList.dataObj, adjList.dataNodeId1, adjList.dataCircuitNodeId,
                        adjList.dataIsGrounded, adjList.dataIsDisconnected,
                        adjList.dataAdjacencyElementList );
      }
      public TAdjacencyList( TBasicObject _obj, TBasicObjectId _boId ) {
         SetAttributes( _obj, _boId, 0, false, false, null );
      }
      #endregion
      #region Standard instances
      /// <summary>
      /// One instance shared by all callers; it holds no object, the nil id, circuit node 0 and an
      /// empty element list.
      /// </summary>
      public static readonly TAdjacencyList nilAdjacencyList = new TAdjacencyList();
      #endregion
      #region Set Attributes
      public void SetAttributes( TBasicObject _obj,
                                 TBasicObjectId _boNodeId1,
                                 int _circuitNodeId, bool _isGrounded, bool _isDisconnected,
                                 System.Collections.ArrayList _list ) {
         dataObj                   = _obj;
         dataNodeId1               = _boNodeId1;
         dataCircuitNodeId         = _circuitNodeId;
         dataIsGrounded            = _isGrounded;
         dataIsDisconnected        = _isDisconnected;
         // copy array list
         dataAdjacencyElementList = new System.Collections.ArrayList();
         TAdjacencyElement ele1;
         TAdjacencyElement ele2;
         if( _list != null ) {
            foreach( TAdjacencyElement ele1_ in _list ) {
               ele1 = ele1_;
               ele2 = new TAdjacencyElement( ele1 );
               dataAdjacencyElementList.Add( ele2 );
            }
         }
      }
      #endregion
      #region Access Attributes
      public TBasicObject BasicObject {
         get { return dataObj; }
         set { dataObj = value; }
      }
      public TBasicAnalogObject BasicAnalogObject {
         get {
            TBasicAnalogObject bo = dataObj as TBasicAnalogObject;
            return bo;
         }
      }
      public TBasicObjectId BasicObjectNodeId {
         get { return dataNodeId1; }
      }
      public bool IsGrounded {
         get { return dataIsGrounded; }
         set { dataIsGrounded = value; }
      }
      public bool IsDisconnected {
         get { return dataIsDisconnected; }
         set { dataIsDisconnected = value; }
      }
      public int CircuitNodeId {
         get { return dataCircuitNodeId; }
         set { dataCircuitNodeId = value; }
      }
      public int NumberOfElements {
         get { return dataAdjacencyElementList.Count; }
      }
      /// <summary>
      /// Returns the live list, not a copy, so entries added or removed through it change this
      /// adjacency list and NumberOfElements.
      /// </summary>
      public System.Collections.ArrayList AdjacencyElementList {
         get { return dataAdjacencyElementList; }
      }
      #endregion
      #region Find Element
      public TAdjacencyElement ValueOfElementAtIndex( int index ) {
         return (TAdjacencyElement)dataAdjacencyElementList[index];
      }
      /// <summary>
      /// Elements with a null object are skipped; for the rest only the first numberOfTerminals
      /// entries of listIdArray are checked, and the first element holding id is returned, or null
      /// when none does.
      /// </summary>
      public TAdjacencyElement ValueOfElementByListId( int id ) {
         for( int ii = 0; ii < NumberOfElements; ii++ ) {
            TAdjacencyElement ele = ValueOfElementAtIndex( ii );
            if( ele.obj != null ) {
               for( int jj = 0; jj < ele.numberOfTerminals; jj++ ) {
                  if( ele.listIdArray[jj] == id ) return ele;
               }
            }
         }
         return null;
      }
      /// <summary>
      /// Find the index of the Adjacency List that is connected
      ///  to the object 'o'
      /// </summary>
      /// <param name="o"></param>
      /// <returns></returns>
      public int FindElement( TBasicObject o ) {
         int index = FindElement( o.ObjectId );
         return index;
      }
      /// <summary>
      /// Matches on the object's ObjectId and returns that element's first list id, not its index
      /// in the list; -1 means no element refers to the object.
      /// </summary>
      public int FindElement( TBasicObjectId id ) {
         for( int ii = 0; ii < dataAdjacencyElementList.Count; ii++ ) {
            TAdjacencyElement ele = (TAdjacencyElement)dataAdjacencyElementList[ii];
            if( ele.obj != null ) {
               if( ele.obj.ObjectId == id ) return ele.listIdArray[0];
            }
         }
         return -1;
      }
      /// <summary>
      /// Only analog objects can match, and they must agree on both ObjectType and DeviceId;
      /// elements holding any other kind of object are passed over.
      /// </summary>
      private int FindElement( TObjectTypeEnum type, int subType ) {
         for( int ii = 0; ii < dataAdjacencyElementList.Count; ii++ ) {
            TAdjacencyElement ele = (TAdjacencyElement)dataAdjacencyElementList[ii];
            if( ele.obj != null ) {
               TBasicAnalogObject ano = ele.obj as TBasicAnalogObject;
               if( ( ano == null )
                ||( ano.ObjectType != type ) || ( ano.DeviceId != subType ) ) continue;
               return ele.listIdArray[0];
            }
         }
         return -1;
      }
      /// <summary>
      /// Find the index of the Adjacency List that is not
      /// connected to the object with the ObjectId 'id'
      /// </summary>
      /// <param name="id"></param>
      /// <returns></returns>
      public int FindElementNotEqual( int id ) {
         // Elements are taken in order whatever their object, so the result is the first
         // listIdArray[0] that differs from id; -1 for an empty list or when every element's first
         // id equals id.
         for( int ii = 0; ii < dataAdjacencyElementList.Count; ii++ ) {
            TAdjacencyElement ele = (TAdjacencyElement)dataAdjacencyElementList[ii];
            if( ele.listIdArray[0] != id ) return ele.listIdArray[0];
         }
         return -1;
      }
      #endregion
      #region Add Elements
      /// <summary>
      /// Creates a one-terminal element carrying _sign and returns the other list's id that was
      /// passed in; the position returned by ArrayList.Add is discarded.
      /// </summary>
      public int AddElement( int _otherListId, TBasicObject _o, int _sign ) {
         TAdjacencyElement elem =
            new TAdjacencyElement( 1, _otherListId, _o, _sign );
         int index = dataAdjacencyElementList.Add( elem );
         return _otherListId;
      }
      /// <summary>
      /// The element always gets sign 1; the return value is the first entry of _listIdArray, so an
      /// empty array throws here.
      /// </summary>
      public int AddElement( int _numberOfOtherTerminals, int[] _listIdArray,
                             TBasicObject _o ) {
         TAdjacencyElement elem =
            new TAdjacencyElement( _numberOfOtherTerminals, _listIdArray, _o, 1 );
         dataAdjacencyElementList.Add( elem );
         return _listIdArray[0];
      }
      #endregion
   } // class TAdjacencyList 
   #endregion
} // namespace DrawToolsLib
