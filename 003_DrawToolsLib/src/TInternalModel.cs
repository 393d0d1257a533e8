/*
 * Holds a model type plus a list of basic objects that model a device's internals for circuit
 * analysis. BuildModel fills the list in three passes from caller-supplied descriptor arrays.
 * First it creates devices at their given indices. Then it overwrites chosen node ids so those
 * nodes share ids with outside nodes. Finally it appends wires between device nodes. The copy
 * constructor deep copies the object list into a fresh one.
 */
using Utilities;
using System;
using System.Windows;

namespace DrawToolsLib
{
    public class TInternalModel
    {
        public enum TModelType
        {
            undefinedModel = 0,
            diodeModel = 1,
            transistorHybridPi = 2,
            /// <summary>
            /// firstModelType and numOfModelTypes skip undefinedModel, counting only the two real
            /// model types.
            /// </summary>
            firstModelType = 1,
            lastModelType = 2,
            numOfModelTypes = 2,
        };

        public const int firstModelObjectIndex = 0;

        private TModelType _modelType;
        private TBasicObjects _modelObjects;

        //------------------
        //	Constructors
        //------------------
        public TInternalModel()
        {
            ModelType = TModelType.undefinedModel;
            ModelObjects = new TBasicObjects();
        }

        public TInternalModel(TModelType _type)
        {
            ModelType = _type;
            ModelObjects = new TBasicObjects();
        }

        public TInternalModel(TInternalModel im)
        {
            ModelType = im.ModelType;
            ModelObjects = new TBasicObjects();
            // Deep copying into a fresh list keeps a copied model from sharing the source's object
            // list.
            ModelObjects.DeepCopy(im.ModelObjects);
        }

        public virtual TInternalModel CopyOf()
        {
            return new TInternalModel(this);
        }

        //------------------
        //	Public Properties
        //------------------
        public TModelType ModelType
        {
            get
            { return _modelType; }
            set
            { _modelType = value; }
        }

        public TBasicObjects ModelObjects
        {
            get
            { return _modelObjects; }
            set
            { _modelObjects = value; }
        }

        private int NumOfModels
        {
            get
            { return ModelObjects.NumberOfObjects; }
        }

        /// <summary>
        /// The indexer passes straight through to ModelObjects. Wires count as entries too.
        /// </summary>
        public TBasicObject this[int i]
        {
            get
            { return ModelObjects[i]; }
            set
            { ModelObjects[i] = value; }
        }

        public struct TDeviceInfo	//	Element description for a 2Terminal Device into the internal circuit.
        {
            public int deviceIndex;	//	Index in the array
            public TObjectTypeEnum type;
            public int subType;		//	When Type == SourceObject, it's the TSource.TSourceType

            public TDeviceInfo(int _deviceIndex, TObjectTypeEnum _type, int _subType)
            {
                deviceIndex = _deviceIndex;
                type = _type;
                subType = _subType;
            }
        }

        public struct TWireInfo	//	Element description to create a TWire
        {
            public int fromDeviceIndex;
            public int fromDeviceNodeIndex;
            public int toDeviceIndex;
            public int toDeviceNodeIndex;

            public TWireInfo(int _fromDeviceIndex, int _fromDeviceNodeIndex, int _toDeviceIndex, int _toDeviceNodeIndex)
            {
                fromDeviceIndex = _fromDeviceIndex;
                fromDeviceNodeIndex = _fromDeviceNodeIndex;
                toDeviceIndex = _toDeviceIndex;
                toDeviceNodeIndex = _toDeviceNodeIndex;
            }
        }

        public struct TDeviceValue
        {
            public int deviceIndex;		//	Index in the array
            public double value;

            public TDeviceValue(int _deviceIndex, double _value)
            {
                deviceIndex = _deviceIndex;
                value = _value;
            }
        }

        public struct TConnectingNodeInfo
        {
            public int deviceIndex;		//	Index in the array
            public int deviceNodeIndex;	//	Node[deviceNodeIndex] i
            /// <summary>
            /// This is the id written over the chosen node, so that node takes on this id.
            /// </summary>
            public TBasicObjectId newNodeId;

            public TConnectingNodeInfo(int _deviceIndex, int _deviceNodeIndex, TBasicObjectId _newNodeId)
            {
                deviceIndex = _deviceIndex;
                deviceNodeIndex = _deviceNodeIndex;
                // The id is copied into a new TBasicObjectId rather than kept as the caller's
                // object.
                newNodeId = new TBasicObjectId(_newNodeId);
            }
        }

        //------------------
        //	Public functions
        //------------------
        public void BuildModel(int numOfObjs, TDeviceInfo[] internalObjInfo, TDeviceValue[] internalObjValue,
            int numOfWires, TWireInfo[] internalWireInfo,
            int numOfConnectingNodes, TConnectingNodeInfo[] connectingNodeInfo)
        {
            Point mockPoint = new Point(0, 0);

            //	Insert Objects
            ModelObjects.Flush();	//	Clear out the model
            // internalObjInfo and internalObjValue are parallel arrays: entry i of each describes
            // the same device, and both need at least numOfObjs entries.
            for (int i = 0; i < numOfObjs; i++)
            {
                TBasicObject bo = null;

                TDeviceInfo p = internalObjInfo[i];
                TDeviceValue v = internalObjValue[i];
                // Placement uses deviceIndex, not the loop counter, so the descriptor order need
                // not match list order.
                int objIndex = p.deviceIndex;

                // Only resistors, capacitors, sources and terminals are built. Any other type
                // leaves bo null and nothing is added. A terminal ignores its value.
                switch (p.type)
                {
                    case TObjectTypeEnum.resistorObject:
                    {
                        TResistor r = new TResistor();
                        r.ResistorType = TResistor.TResistorType.resistor;
                        r.DeviceValue = v.value;
                        bo = r;
                        break;
                    }
                    case TObjectTypeEnum.capacitorObject:
                    {
                        TCapacitor c = new TCapacitor();
                        c.CapacitorType = TCapacitor.TCapacitorType.capacitor;
                        c.DeviceValue = v.value;
                        bo = c;
                        break;
                    }
                    case TObjectTypeEnum.sourceObject:
                    {
                        // For sources, subType is cast to TSource.TSourceType.
                        TSource s = new TSource((TSource.TSourceType)p.subType);
                        s.DeviceValue = v.value;
                        bo = s;
                        break;
                    }
                    case TObjectTypeEnum.terminalObject:
                    {
                        TTerminal t = new TTerminal();
                        t.TerminalType = TTerminal.TTerminalType.terminal;
                        bo = t;
                        break;
                    }
                }
                if (bo != null)
                    ModelObjects.AddAt(bo, objIndex);
            }

            //	Change some of the Node ObjectIds to connect them together
            for (int i = 0; i < numOfConnectingNodes; i++)
            {
                // This pass runs after every device exists and before any wire is made. Wires copy
                // node ids when they are created, so they pick up the overwritten ids.
                TConnectingNodeInfo nn = connectingNodeInfo[i];
                // The cast assumes the entry at deviceIndex is an analog object. Indices of
                // skipped device types would not hold one.
                TBasicAnalogObject bao = (TBasicAnalogObject)ModelObjects[nn.deviceIndex];
                TNode node = (TNode)bao.Nodes[nn.deviceNodeIndex];
                node.ObjectId = nn.newNodeId;
            }

            //	Add wires
            for (int i = 0; i < numOfWires; i++)
            {
                TWireInfo ww = internalWireInfo[i];

                TBasicAnalogObject fromObj = (TBasicAnalogObject)ModelObjects[ww.fromDeviceIndex];
                TBasicAnalogObject toObj = (TBasicAnalogObject)ModelObjects[ww.toDeviceIndex];
                // Ids are copied into new TBasicObjectId objects before being passed to the wire.
                TBasicObjectId fromObjId = new TBasicObjectId(fromObj.ObjectId);	//	Shorthand
                TBasicObjectId toObjId = new TBasicObjectId(toObj.ObjectId);		//	Shorthand
                TNode fromNode = (TNode)fromObj.Nodes[ww.fromDeviceNodeIndex];
                TNode toNode = (TNode)toObj.Nodes[ww.toDeviceNodeIndex];
                TBasicObjectId fromNodeId = new TBasicObjectId(fromNode.ObjectId);	//	Shorthand
                TBasicObjectId toNodeId = new TBasicObjectId(toNode.ObjectId);	    //	Shorthand
                // Wires are appended after the indexed devices, so they land at the end of
                // ModelObjects.
                TWire w = new TWire(fromObjId, fromNodeId,
                                    mockPoint,	//	Point will be changed later because the Nodes have the same object Id.
                                    toObjId, toNodeId,
                                    mockPoint,
                                    null);
                if (w != null)
                    ModelObjects.Add(w);
            }
        }
    }
}
