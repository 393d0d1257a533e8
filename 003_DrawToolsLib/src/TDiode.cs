/*
 * Models a two-terminal diode symbol whose circuit behaviour is piecewise linear.
 * InitializeInternalModel builds a series resistor, battery and zero-ohm wire inside
 * InternalModel. SetState picks a row of StateTable from the voltage across the terminals and
 * loads that row's resistance and voltage into the resistor and battery. The chosen state, held in
 * lastDiodeState, also drives SetVisibleItems, which shows the outline part for that state on
 * plain diodes and LEDs. SetState initializes the model itself on first use, and Output and Input
 * persist the diode type alongside the base and analog object fields.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Utilities;

namespace DrawToolsLib
{
    public class TDiode : TBasicAnalogObject
    {
        /// <summary>
        /// The numeric value is what Output writes and Input reads back, and it indexes both
        /// diodeTypeStr and OutlineStore.Diode.staticOutlineInfo, so the order of these members
        /// matters.
        /// </summary>
        public enum TDiodeType : int
        {
            diode = 0, 
            zener, 
            led, 
            scr, 
            tunnel, 
        }

        public static readonly string[] diodeTypeStr =  {   "Diode",            // 0
                                                            "Zener",            // 1
                                                            "Led",              // 2
                                                            "Thryristor",       // 3
                                                            "Tunnel" };         // 4

        // DiodeState values used to determine value of element in model circuit that this device form
        // DiodeStateChar used to control outline visibility
        // state values must match indices into state arrays .. must be of form 0,1,...

        public enum TDiodeState : int
        {
            undefined = 0,  // no defined state
            breakdown = 1,  // breakdown greater Vf - Vd
            reverse = 2,    // reverse bias less -Vd
            forward = 3,    // forward bias resistance path to ground is Rdiode // this state has to be last because it is the default

            /// <summary>
            /// These aliases share values with real states: SetState loops from firstState (1) to
            /// lastState (3), so undefined is never picked from a voltage, and defaultState equals
            /// undefined.
            /// </summary>
            firstState = 1,
            lastState = 3,
            numberOfStates = 3,
            defaultState = 0,
        }

        /// <summary>
        /// Slots in InternalModel.ModelObjects: InitializeInternalModel adds the resistor, battery
        /// and wire at these positions, and DiodeResistance and SetState read them back by the same
        /// numbers.
        /// </summary>
        private enum TElementPosition : int
        {
            resistor = 0,
            source = 1,
            wire = 2,

            firstElement = 0,
            lastElement = 2,
            numberOfElements = 3,
        }

        /// <summary>
        /// Indexed by TDiodeState value, so the four entries line up with undefined, breakdown,
        /// reverse and forward.
        /// </summary>
        public static readonly string[] diodeStateChar = { "?", "B", "R", "F" };

        /// <summary>
        /// DiodeStateStr indexes this with lastDiodeState, so it needs one entry for each state
        /// value 0 to 3.
        /// </summary>
        public static readonly string[] diodeStateStr = { "", "", "", "" };

        private TDiodeType diodeType;
        private TDiodeState diodeStateProp;
        /// <summary>
        /// The state whose values are currently loaded into the internal model; SetState only
        /// rewrites the resistor and battery when a newly matched state differs from this one.
        /// </summary>
        private TDiodeState lastDiodeStateProp;

        // state index table
        // struct TStateEntry indicates where diode is switched in/out depending on value of prevailing voltage

        private struct TStateEntry
        {
            /// <summary>
            /// One row of StateTable: SetState picks the first row from breakdown onward whose
            /// biasVoltage is at or above the terminal voltage, then copies deviceResistance to the
            /// resistor and deviceVoltage to the battery. Row order is the search order, so the
            /// bounds rise from -25 to 0.7 to 1E100 for forward, which catches everything above.
            /// </summary>
            public TDiodeState state;
            public double biasVoltage;         // voltage at which device is switched in/out
            public double deviceResistance;
            public double deviceVoltage;
            public TStateEntry(TDiodeState state, double biasVoltage, double deviceResistance, double deviceVoltage)
            {
                this.state = state;
                this.biasVoltage = biasVoltage;
                this.deviceResistance = deviceResistance;
                this.deviceVoltage = deviceVoltage;
            }
        }

        // note: index into StateTable must match DiodeStateStr indices and states list indices

        // State     Range                   Resistance
        //------------------------------------------
        // breakdown Vd > Vf - Vb            Rz
        // off       Vf - Vb <= Vd <= -Vd    Rt
        // on        Vd > -Vd                Erm

        private TStateEntry[] StateTable = { 
            /*undefined */  new TStateEntry(TDiodeState.undefined,    0.7,        5,          0.7), 
            /*breakdown */  new TStateEntry(TDiodeState.breakdown,    -25,        5,          -25), 
            /*reverse*/     new TStateEntry(TDiodeState.reverse,      0.7,        500000000,  0), 
            /*forward*/     new TStateEntry(TDiodeState.forward,      1E100,      5,          0.7),  // the catchall final N State
        };

        // constructors

        public TDiode()
            : base(TObjectTypeEnum.diodeObject, OutlineStore.Diode.normalizedDiodeOutline0)
        {
            // A new diode starts undefined, so SetVisibleItems hides every state-specific outline
            // part until SetState runs.
            Init(TDiodeType.diode, TDiodeState.undefined, TDiodeState.undefined);
            SetVisibleItems();
        }

        public TDiode(TBasicObjectId _objId, Point _anchorPt, double _lineSize, Color _fg, Color _bg,
                    double _scale, double _angle, TDeviceOutline _outline, string _name, int _id, double _value, 
                    TFontStoreReference _fntStoreRef, TDiodeType _diodeType, TBasicObjects _oldAdornments)
            : base(TObjectTypeEnum.diodeObject, _objId, _anchorPt, _lineSize, _fg, _bg, _scale, _outline, _angle, 
                TUpdateOutline.enableUpdateOutline, _name, _id, _value, _fntStoreRef, _oldAdornments)
        {
            Init(_diodeType, TDiodeState.undefined, TDiodeState.undefined);
            SetVisibleItems();
        }

        private TDiode(TDiode r)
            : base(r)
        {
            // Copying both states keeps the copy showing the same outline part as the original.
            Init(r.DiodeType, r.diodeState, r.lastDiodeState);
            SetVisibleItems();
        }

        // internal functions

        private void Init(TDiodeType _diodeType, TDiodeState _diodeState, TDiodeState _lastDiodeState)
        {
            DiodeType = _diodeType;
            diodeState = _diodeState;
            lastDiodeState = _lastDiodeState;
        }

        // virtual overrides
   
        public override TBasicObject CopyOf()
        {
            TDiode TDiode = new TDiode(this);
            return TDiode;
        }

        // public access methods

        public TDiodeType DiodeType 
        {
            get { return diodeType; }
            set { diodeType = value; }
        }

        public string DiodeStateStr
        {
            get { return diodeStateStr[(int)lastDiodeState]; }
        }

        private TDiodeState diodeState
        {
            get { return diodeStateProp; }
            set { diodeStateProp = value; }
        }

        private TDiodeState lastDiodeState
        {
            get { return lastDiodeStateProp; }
            set { lastDiodeStateProp = value; }
        }

        public double DiodeResistance
        {
            get 
            {
                // Before the model exists there is no resistor to read, so 0.0 is returned;
                // afterwards the value is whatever the last state loaded: 5 ohms in forward or
                // breakdown, 500000000 in reverse.
                if (InternalModelHasBeenInitialized == false) return 0.0;
                TResistor resistor = (TResistor)InternalModel.ModelObjects[(int)TElementPosition.resistor];
                double v = resistor.DeviceValue;
                return v;
            }
        }

        public override string ObjectTypeStr()
        {
            return "Diode";
        }

        public override char ObjectTypeChar()
        {
            return 'D';
        }

        public override TNormalizedOutlineStruct NormalizedOutlineInfo()
        {
            return new TNormalizedOutlineStruct(OutlineStore.Diode.staticOutlineInfo[(int)DiodeType]);
        }

        public override void SetVisibleItems()
        {
            TDeviceOutline outline;
            TDiodeState v;
            bool visible_B;
            bool visible_R;
            bool visible_F;

            // Only plain diodes and LEDs toggle outline parts, using the state number as the part
            // index, so at most one indexed part is visible and none while undefined. LEDs have no
            // reverse part toggled, and other diode types skip both the visibility change and the
            // redraw.
            switch (DiodeType)
            {
                case TDiodeType.diode:
                    outline = DeviceOutline;
                    v = lastDiodeState;
                    visible_B = v == TDiodeState.breakdown;
                    visible_R = v == TDiodeState.reverse;
                    visible_F = v == TDiodeState.forward;
                    outline.SetVisibility((int)TDiodeState.breakdown, visible_B);
                    outline.SetVisibility((int)TDiodeState.reverse, visible_R);
                    outline.SetVisibility((int)TDiodeState.forward, visible_F);
                    RefreshDrawing();
                    break;

                case TDiodeType.led:
                    outline = DeviceOutline;
                    v = lastDiodeState;
                    visible_B = v == TDiodeState.breakdown;
                    visible_F = v == TDiodeState.forward;
                    outline.SetVisibility((int)TDiodeState.breakdown, visible_B);
                    outline.SetVisibility((int)TDiodeState.forward, visible_F);
                    RefreshDrawing();
                    break;
            }
        }

        public override void InitializeInternalModel()
        {
            if (InternalModelIsPresent == false) return;

            // Forward values are loaded below as the starting point, so recording forward here
            // keeps the first SetState call from reporting a change when the voltage is already
            // forward.
            lastDiodeState = TDiodeState.forward;    // indefinite state

            // Nodes[0] and Nodes[1] are the diode's terminals; their ids go to the outer nodes of
            // the resistor and battery so the chain attaches to the same circuit nodes.
            TNode startNode = (TNode)base.Nodes[0];
            TNode stopNode = (TNode)base.Nodes[1];

            TBasicObjectId id_1 = new TBasicObjectId(startNode.ObjectId);
            TBasicObjectId id_2 = new TBasicObjectId(stopNode.ObjectId);

            TResistor resistor = new TResistor();
            resistor.ResistorType = TResistor.TResistorType.resistor;
            resistor.DeviceValue = StateTable[3].deviceResistance;    // 3 is the forward state state

            TNode wireNode_1 = (TNode)resistor.Nodes[0];
            TNode wireNode_2 = (TNode)resistor.Nodes[1];
            wireNode_1.ObjectId = id_1;

            TBasicObjectId id_3 = new TBasicObjectId(resistor.ObjectId);
            TBasicObjectId id_4 = new TBasicObjectId(wireNode_2.ObjectId);

            // dummy source to complete diode element .. modeled as battery to help prevent convergence problems

            TSource dummySource = new TSource();
            dummySource.SourceType = TSource.TSourceType.battery;
            dummySource.DeviceValue = StateTable[3].deviceVoltage;

            TNode units_1 = (TNode)dummySource.Nodes[0];
            TNode units_2 = (TNode)dummySource.Nodes[1];
            units_2.ObjectId = id_2;

            TBasicObjectId id_5 = new TBasicObjectId(dummySource.ObjectId);
            TBasicObjectId id_6 = new TBasicObjectId(units_1.ObjectId);

            // resistor <-(wire)<-diode/device->(wire)-> battery

            Point p = new Point(0, 0);
            // The wire is given the resistor with its free second node, then the battery with its
            // free first node, closing the series path between the two inner ends.
            TWire wire = new TWire(id_3, id_4, p, id_5, id_6, p, null);    // a zero ohm wire element

            TInternalModel m = InternalModel;
            TBasicObjects ves = m.ModelObjects;
            // Positions come from TElementPosition, which DiodeResistance and SetState rely on
            // when casting the slots back to TResistor and TSource.
            ves.AddAt(resistor, (int)TElementPosition.resistor);
            ves.AddAt(dummySource, (int)TElementPosition.source);
            ves.AddAt(wire, (int)TElementPosition.wire);
        }


        // I/O

        public override void Output(ref ctostream oStream)
        {
            OutputTBasicObject(ref oStream);
            // The type number sits between the base and analog fields; Input reads it back at the
            // same position.
            oStream.Output((int)DiodeType);
            oStream.OutputWithNoSpace(' ');
            OutputTBasicAnalogObject(ref oStream);
            oStream.OutputNewLine();
            OutputAdornmentsAndNodes(ref oStream);
            oStream.OutputNewLine();
        }

        public override void Input(ref ctistream iStream)
        {
            InputWithoutObjectType(ref iStream, TObjectTypeEnum.diodeObject);
            int dt = 0;
            iStream.Input(ref dt);
            DiodeType = (TDiodeType)dt;
            // The outline is rebuilt from the type just read, so a loaded zener or LED gets the
            // outline for its own type instead of the one the constructor set.
            DeviceOutline = new TDeviceOutline(OutlineStore.Diode.staticOutlineInfo[(int)DiodeType].outline);
            InputBasicAnalogObject(ref iStream);
        }

        // set stateHasChanged to true if state has changed

        public void SetState(TComplex v1, TComplex v2, ref bool stateHasChanged)
        {
            // Cleared first so callers see false whenever nothing was switched, including when no
            // internal model is present.
            stateHasChanged = false;
            if (InternalModelIsPresent == false) return;
            if (InternalModelHasBeenInitialized == false) InitializeInternalModel();

            // Only real parts count: the state depends on v1.re minus v2.re.
            double v12 = v1.re - v2.re;      // differential voltage

            // determine state based on voltage across device
            // search table for first state that fits the conditions .. a matching table entry will always be found since the last table entry is a catchall
            for (int i = (int)TDiodeState.firstState; i <= (int)TDiodeState.lastState; i++)
            {
                // Example: 0.3 V fails -25 but fits 0.7, giving reverse (500000000 ohms, 0 V); -30
                // V gives breakdown (5 ohms, -25 V); 2 V reaches the 1E100 row, giving forward (5
                // ohms, 0.7 V).
                if (v12 <= StateTable[i].biasVoltage)
                {
                    if (i != (int)lastDiodeState)  // diode state has changed
                    {
                        lastDiodeState = (TDiodeState)i;

                        TResistor resistor = (TResistor)InternalModel.ModelObjects[(int)TElementPosition.resistor];
                        TSource dummySource = (TSource)InternalModel.ModelObjects[(int)TElementPosition.source];
                        resistor.DeviceValue = StateTable[i].deviceResistance;
                        dummySource.DeviceValue = StateTable[i].deviceVoltage;

                        stateHasChanged = true;
                    }

                    // Visibility is refreshed on every matched call, even when the state is
                    // unchanged.
                    SetVisibleItems();
                    return;
                }
            }
        }

        public static TDiodeType Convert(ToolType tt)
        {
            // Tool values map onto diode types by a fixed offset, so tool 47 gives diode and 48
            // gives zener.
            TDiodeType dt = (TDiodeType)((int)tt - 47);
            return dt;
        }
    }
}
