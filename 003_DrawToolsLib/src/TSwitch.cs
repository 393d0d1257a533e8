/*
 * Models a schematic switch that is drawn from an outline and, for the four modeled kinds, is
 * simulated as a small network of contact resistors. Type and state drive both views.
 * SetVisibleItems shows outline part 1 when open and part 2 when closed. InitializeInternalModel
 * rebuilds the internal model with every contact at 1e25 and each closed contact shorted by a wire
 * across its two terminals. SetState is the runtime path: it updates the state, refreshes
 * visibility only on a change, and always rebuilds the model. Output and Input write and read the
 * type, the state and two filler integers after the base object data, and Input remaps types from
 * files older than version 203.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Utilities;

namespace DrawToolsLib {
    #region TSwitch
    public class TSwitch : TBasicAnalogObject {
        #region Definitions

        /// <summary>
        /// Only values 0 to 3 get visibility handling and an internal model, so
        /// numOfModeledSwitches is 3 - 0 + 1 = 4. Push buttons, fuses and relays fall through both
        /// switch statements unchanged.
        /// </summary>
        public enum TSwitchType {
            SPSTSwitch = 0, SPDTSwitch = 1, DPSTSwitch = 2, DPDTSwitch = 3,
            NOPushButton = 4, NCPushButton = 5, fuse = 6, NOrelay = 7, NCrelay = 8,
            defaultSwitchType = SPSTSwitch,
            firstModeledSwitch = SPSTSwitch, lastModeledSwitch = DPDTSwitch,
            numOfModeledSwitches = lastModeledSwitch - firstModeledSwitch + 1
        }

        /// <summary>
        /// Indexes the contact resistors; numOfDevices is 4, the count the DPDT case needs.
        /// </summary>
        private enum TDeviceIndex { R0, R1, R2, R3, firstDevice = R0, lastDevice = R3, numOfDevices = lastDevice - firstDevice + 1 }
        /// <summary>
        /// Six node positions, matching the six terminals the DPDT case reads from Nodes[0] to
        /// Nodes[5].
        /// </summary>
        private enum TNodeIndex { N0, N1, N2, N3, N4, N5, firstNode = N0,
                                                        lastNode = N5, numOfNodes = lastNode - firstNode + 1 }

        public enum TSwitchState {
            switchOpen = 0, switchClosed = 1, firstState = switchOpen, lastState = switchClosed,
            numberOfStates = lastState - firstState + 1, defaultSwitchState = switchOpen 
        }

        /// <summary>
        /// Shared device table of four resistor entries. Each BuildModel call passes a device count
        /// with it: 1 for SPST, 2 for SPDT and DPST, and 4 for DPDT.
        /// </summary>
        private static readonly TInternalModel.TDeviceInfo[] contactResistors = {
            new TInternalModel.TDeviceInfo((int)TDeviceIndex.R0,TObjectTypeEnum.resistorObject,0),
            new TInternalModel.TDeviceInfo((int)TDeviceIndex.R1,TObjectTypeEnum.resistorObject,0),
            new TInternalModel.TDeviceInfo((int)TDeviceIndex.R2,TObjectTypeEnum.resistorObject,0),
            new TInternalModel.TDeviceInfo((int)TDeviceIndex.R3,TObjectTypeEnum.resistorObject,0)
        };
        #endregion

        #region Member Data

        private TSwitchType switchType;    // values: type enum. Info: type of analog switch
        private TSwitchState switchState;  // values: state enum. Info: current state of the switch
        #endregion

        #region Construction
        /// <summary>
        /// The default object is an open SPST switch using outline 0.
        /// </summary>
        public TSwitch() : base(TObjectTypeEnum.switchObject, OutlineStore.Switch.normalizedSwitchOutline0) { 
            setSwitchType_And_State(TSwitchType.SPSTSwitch, TSwitchState.switchOpen);
            SetVisibleItems();
        } // endTSwitch

        public TSwitch(TBasicObjectId _objId, Point _anchorPt, double _lineSize, Color _fg, Color _bg, double _scale, double _angle,
                         TDeviceOutline _outline, string _name, int _id, double _value, Utilities.TFontStoreReference _fntStoreRef,
                         TSwitchType _switchType, TSwitchState _switchState,
                         TBasicObjects _oldAdornments)
            : base
                  (TObjectTypeEnum.switchObject, _objId, _anchorPt, _lineSize, _fg, _bg, _scale, _outline, _angle,
                     TUpdateOutline.enableUpdateOutline, 
                     _name, _id, _value, _fntStoreRef, _oldAdornments)
        {
            // Type and state must be set before SetVisibleItems, which reads both.
            setSwitchType_And_State(_switchType, _switchState);
            SetVisibleItems();
        } // end TSwitch

        // copy constructor
        public TSwitch(TSwitch s) : base(s) {
            setSwitchType_And_State(s.SwitchType, s.SwitchState);
            SetVisibleItems();
        } // end copy constructor

        /// <summary>
        /// Indexed by the numeric TSwitchType value; its nine entries line up with values 0 to 8.
        /// </summary>
        public static readonly string[] switchTypeStr = { "SPSTSwitch", "SPDTSwitch", "DPSTSwitch", "DPDTSwitch",
                                                     "NOPushButton", "NCPushButton", "Fuse", "NOrelay", "NCrelay" };

        /// <summary>
        /// Indexed by TSwitchState: 0 is Open and 1 is Closed.
        /// </summary>
        public static readonly string[] switchStateStr = { "Open", "Closed" };

        /// <summary>
        /// Only assigns the two values; callers refresh visibility themselves, as each constructor
        /// does straight after.
        /// </summary>
        private void setSwitchType_And_State(TSwitchType _switchType, TSwitchState _switchState) {
            SwitchType = _switchType;
            SwitchState = _switchState;
        } // end setSwitchType_And_State

        public override TBasicObject CopyOf(){
            TBasicObject obj = new TSwitch(this);
            return obj;
        } // end CopyOf

        #endregion

        #region Properties

        public TSwitchType SwitchType { get { return switchType; } set { switchType = value; } }
        public TSwitchState SwitchState { get { return switchState; } set { switchState = value; } }
        public TSwitchState OppositeSwitchState {
            get {
                // Closed maps to open, and anything else maps to closed.
                TSwitchState oppState = (SwitchState == TSwitchState.switchClosed) ? TSwitchState.switchOpen : TSwitchState.switchClosed;
                return oppState;
            } // end get
        } // end OppositeState
        #endregion

        #region Methods

        public override string ObjectTypeStr() { return "Switch"; }
        public override Char ObjectTypeChar() { return 'S'; }

        public override TNormalizedOutlineStruct NormalizedOutlineInfo() {
            // The outline store is indexed by the numeric switch type, so it needs an entry for
            // every type that reaches here.
            return new TNormalizedOutlineStruct(OutlineStore.Switch.staticOutlineInfo[(int)SwitchType]);
        } // end NormalizedOutlineInfo
#pragma warning disable IDE0010 // Check([switch(SwitchType)]
        /* The switch construct below is not handling all cases.  The TSwitchType enum
         * is wider than the number of outlines in the switch method, but we don't
         * want to handle all cases.  So the pragma statement above keeps the compiler
         * quiet.
         */
        public override void SetVisibleItems() {
            // For modeled types, part 1 of the outline is visible only when open and part 2 only
            // when closed; other types keep whatever visibility their outline already has.
            switch(SwitchType){
                case TSwitchType.SPSTSwitch:
                case TSwitchType.SPDTSwitch:
                case TSwitchType.DPSTSwitch:
                case TSwitchType.DPDTSwitch:
                    TDeviceOutline outline = DeviceOutline;
                    TSwitchState switchState = SwitchState;
                    Boolean isOpen = (switchState == TSwitchState.switchOpen);
                    Boolean isClosed = (switchState == TSwitchState.switchClosed);
                    outline.SetVisibility(1,isOpen);
                    outline.SetVisibility(2,isClosed);
                    break;
#pragma warning restore IDE0010 // switch(SwitchType)
            } // end switch
        } // end SetVisibleItems

        /// <summary>
        /// Each modeled case reads node ids by position, so the object needs at least 2, 3, 4 or 6
        /// nodes for SPST, SPDT, DPST or DPDT; other types leave the model as it is.
        /// </summary>
        public override void InitializeInternalModel(){
            // We can do nothing if there is no internal model
            if(!InternalModelIsPresent) return;
            
            TSwitchState state = SwitchState;
            TInternalModel iModel = InternalModel;
            TBasicObjectId id0, id1, id2, id3;

            switch(SwitchType){
                case (TSwitchType.SPSTSwitch): {
                    id0 = Nodes[0].ObjectId;
                    id1 = Nodes[1].ObjectId;
                    // Every contact starts at 1e25, which behaves as an open circuit. Closing a
                    // contact is modeled by a wire from terminal 0 to terminal 1 of the same
                    // resistor, which shorts it.
                    TInternalModel.TDeviceValue[] contactResistances = { new TInternalModel.TDeviceValue((int)TDeviceIndex.R0,1e25) };
                    TInternalModel.TWireInfo[] closedSwitch = { new TInternalModel.TWireInfo((int)TDeviceIndex.R0,0,(int)TDeviceIndex.R0,1) };
                    // R0 joins node 0 to node 1.
                    TInternalModel.TConnectingNodeInfo[] nodeInfo = { new TInternalModel.TConnectingNodeInfo((int)TDeviceIndex.R0,0,id0),
                                                                  new TInternalModel.TConnectingNodeInfo((int)TDeviceIndex.R0,1,id1)
                    };
                    switch(state){
                        case TSwitchState.switchOpen: {
                            // Open means no wires at all, so the wire count is 0 and the wire
                            // array is null.
                            iModel.BuildModel(1,contactResistors,contactResistances,0,null,2,nodeInfo);
                            break;
                        } // end case TSwithcState.switchOpen
                        case TSwitchState.switchClosed: {
                            iModel.BuildModel(1,contactResistors,contactResistances,1,closedSwitch,2,nodeInfo);
                            break;
                        } // end case TSwitchState.switchClosed
                    } // end switch
                    break;
                } // end case SPSTSwitch

                case(TSwitchType.SPDTSwitch):{
                    id0 = Nodes[0].ObjectId;
                    id1 = Nodes[1].ObjectId;
                    id2 = Nodes[2].ObjectId;

                    TInternalModel.TDeviceValue[] contactResistances = { new TInternalModel.TDeviceValue((int)TDeviceIndex.R0,1e25),
                                                        new TInternalModel.TDeviceValue((int)TDeviceIndex.R1,1e25)
                    };

                    TInternalModel.TWireInfo[] throw0Switch = { new TInternalModel.TWireInfo((int)TDeviceIndex.R0,0,(int)TDeviceIndex.R0,1) };
                    TInternalModel.TWireInfo[] throw1Switch = { new TInternalModel.TWireInfo((int)TDeviceIndex.R1,0,(int)TDeviceIndex.R1,1) };

                    // Node 0 is the common terminal: R0 joins it to node 1 and R1 joins it to node
                    // 2.
                    TInternalModel.TConnectingNodeInfo[] nodeInfo = { new TInternalModel.TConnectingNodeInfo((int)TDeviceIndex.R0,0,id0),
                                                                  new TInternalModel.TConnectingNodeInfo((int)TDeviceIndex.R0,1,id1),
                                                                  new TInternalModel.TConnectingNodeInfo((int)TDeviceIndex.R1,0,id0),
                                                                  new TInternalModel.TConnectingNodeInfo((int)TDeviceIndex.R1,1,id2)
                    };

                    // SPDT always has exactly one shorted contact. Open connects node 0 to node 1
                    // through R0, and closed connects node 0 to node 2 through R1.
                    TInternalModel.TWireInfo[] closedWire = (state == TSwitchState.switchOpen) ? throw0Switch : throw1Switch;
                        
                            iModel.BuildModel(2,contactResistors,contactResistances,1,closedWire,4,nodeInfo);
                    break;
                } // end case SPDTSwitch

                case(TSwitchType.DPSTSwitch):{
                    id0 = Nodes[0].ObjectId;
                    id1 = Nodes[1].ObjectId;
                    id2 = Nodes[2].ObjectId;
                    id3 = Nodes[3].ObjectId;

                    TInternalModel.TDeviceValue[] contactResistances = { new TInternalModel.TDeviceValue((int)TDeviceIndex.R0,1e25),
                                                        new TInternalModel.TDeviceValue((int)TDeviceIndex.R1,1e25)
                    };

                    TInternalModel.TWireInfo[] closedSwitch =   {new TInternalModel.TWireInfo((int)TDeviceIndex.R0,0,(int)TDeviceIndex.R0,1),
                                                                 new TInternalModel.TWireInfo((int)TDeviceIndex.R1,0,(int)TDeviceIndex.R1,1)
                    };

                    // Two independent poles: R0 joins node 0 to node 2, and R1 joins node 1 to
                    // node 3.
                    TInternalModel.TConnectingNodeInfo[] nodeInfo = { new TInternalModel.TConnectingNodeInfo((int)TDeviceIndex.R0,0,id0),
                                                                  new TInternalModel.TConnectingNodeInfo((int)TDeviceIndex.R0,1,id2),
                                                                  new TInternalModel.TConnectingNodeInfo((int)TDeviceIndex.R1,0,id1),
                                                                  new TInternalModel.TConnectingNodeInfo((int)TDeviceIndex.R1,1,id3)
                    };

                    switch(state){
                        case TSwitchState.switchOpen: {
                            iModel.BuildModel(2,contactResistors,contactResistances,0,null,4,nodeInfo);
                            break;
                        } // end case TSwithcState.switchOpen
                        case TSwitchState.switchClosed: {
                            // Closing shorts both poles at once, so two wires are passed.
                            iModel.BuildModel(2,contactResistors,contactResistances,2,closedSwitch,4,nodeInfo);
                            break;
                        } // end case TSwitchState.switchClosed
                    } // end switch
                    break;
                } // end case DPSTSwitch

                case(TSwitchType.DPDTSwitch):{
                    id0 = Nodes[0].ObjectId;
                    id1 = Nodes[1].ObjectId;
                    id2 = Nodes[2].ObjectId;
                    id3 = Nodes[3].ObjectId;

                    TBasicObjectId id4 = Nodes[4].ObjectId;
                    TBasicObjectId id5 = Nodes[5].ObjectId;

                    TInternalModel.TDeviceValue[] contactResistances = { new TInternalModel.TDeviceValue((int)TDeviceIndex.R0,1e25),
                        new TInternalModel.TDeviceValue((int)TDeviceIndex.R1,1e25),
                        new TInternalModel.TDeviceValue((int)TDeviceIndex.R2,1e25),
                        new TInternalModel.TDeviceValue((int)TDeviceIndex.R3,1e25)
                    };

                    TInternalModel.TWireInfo[] throw0Switch = {new TInternalModel.TWireInfo((int)TDeviceIndex.R0,0,(int)TDeviceIndex.R0,1),
                                                                   new TInternalModel.TWireInfo((int)TDeviceIndex.R2,0,(int)TDeviceIndex.R2,1)
                    };
                    TInternalModel.TWireInfo[] throw1Switch =   {new TInternalModel.TWireInfo((int)TDeviceIndex.R1,0,(int)TDeviceIndex.R1,1),
                                                                   new TInternalModel.TWireInfo((int)TDeviceIndex.R3,0,(int)TDeviceIndex.R3,1)
                    };

                    // Pole A has common node 0 switching to node 2 through R0 or node 3 through
                    // R1; pole B has common node 1 switching to node 4 through R2 or node 5
                    // through R3.
                    TInternalModel.TConnectingNodeInfo[] nodeInfo = { new TInternalModel.TConnectingNodeInfo((int)TDeviceIndex.R0,0,id0),
                                                                  new TInternalModel.TConnectingNodeInfo((int)TDeviceIndex.R0,1,id2),
                                                                  new TInternalModel.TConnectingNodeInfo((int)TDeviceIndex.R1,0,id0),
                                                                  new TInternalModel.TConnectingNodeInfo((int)TDeviceIndex.R1,1,id3),
                                                                  new TInternalModel.TConnectingNodeInfo((int)TDeviceIndex.R2,0,id1),
                                                                  new TInternalModel.TConnectingNodeInfo((int)TDeviceIndex.R2,1,id4),
                                                                  new TInternalModel.TConnectingNodeInfo((int)TDeviceIndex.R3,0,id1),
                                                                  new TInternalModel.TConnectingNodeInfo((int)TDeviceIndex.R3,1,id5)
                    };

                    // Both poles throw together. Open shorts R0 and R2, joining nodes 0–2 and 1–4;
                    // closed shorts R1 and R3, joining nodes 0–3 and 1–5.
                    TInternalModel.TWireInfo[] closedWire = (state == TSwitchState.switchOpen) ? throw0Switch : throw1Switch;

                    // numOfDevices is 4, so all of contactResistors is used, and 8 is the length of nodeInfo.
                    iModel.BuildModel((int)TDeviceIndex.numOfDevices,contactResistors,contactResistances,2,closedWire,8,nodeInfo);
                    break;
                } // end case DPDTSwitch
            } // end switch
        } // end InitializeInternalModel

        #endregion

        #region Methods: I/O

        /// <summary>
        /// The write order must match Input: base object data, type, state, two zero fillers,
        /// analog data, then adornments and nodes.
        /// </summary>
        public override void Output(ref ctostream oStream) {
            OutputTBasicObject(ref oStream);

            oStream.Output((int)SwitchType);
            oStream.Output((int)SwitchState);
            oStream.Output(0);              // filler
            oStream.Output(0);              // filler
            oStream.OutputWithNoSpace(' ');   // eat the space

            OutputTBasicAnalogObject(ref oStream);
            oStream.OutputNewLine();
            OutputAdornmentsAndNodes(ref oStream);
            oStream.OutputNewLine();
        } // end Output

        public override void Input(ref ctistream iStream) {
            // Reads the base object data with the object type fixed as a switch, then reads the
            // fields in the order Output writes them.
            InputWithoutObjectType(ref iStream,TObjectTypeEnum.switchObject);
            int type = 0;
            iStream.Input(ref type);

            int state = 0;
            iStream.Input(ref state);
            SwitchType = (TSwitchType)type;
            SwitchState = (TSwitchState)state;

            int dummy = 0;
            // The two filler values are read and discarded.
            iStream.Input(ref dummy);
            iStream.Input(ref dummy);
            
            Boolean isPreVersion_203 = globals.currentInputFileVersion < 203;
            // Files older than version 203 store switch types offset by 3, so any nonzero type is
            // shifted: a stored 1 becomes 4 (NOPushButton) and a stored 2 becomes 5, while 0 stays
            // SPSTSwitch.
            if(isPreVersion_203 && SwitchType != 0) SwitchType = switchType + 3;

            // The outline is replaced from the store using the possibly remapped type, before
            // SetVisibleItems, so visibility applies to the new outline.
            DeviceOutline = new TDeviceOutline(OutlineStore.Switch.staticOutlineInfo[(int)switchType].outline);
            SetVisibleItems();
            InputBasicAnalogObject(ref iStream);
        } // end Input

        #endregion

        #region Methods: Other

        /// <summary>
        /// stateHasChanged is true only when newState differs; visibility is refreshed only then,
        /// but the internal model is rebuilt on every call.
        /// </summary>
        public void SetState(TSwitchState newState, out Boolean stateHasChanged){
            stateHasChanged = false;
            if(newState != SwitchState) {
                SwitchState = newState;
                stateHasChanged = true;
                SetVisibleItems();
            } // end if

            InitializeInternalModel();
        } // end SetState

        public static TSwitchType Convert(ToolType tt){
            TSwitchType st;
            // Maps by a fixed offset: a tool value of 38 gives SPSTSwitch (0) and 41 gives
            // DPDTSwitch (3).
            st = (TSwitchType)((int)tt - 38);
            return st;
        } // end Convert

        #endregion
    } // end TSwitch
    #endregion
} // end DrawToolsLib
