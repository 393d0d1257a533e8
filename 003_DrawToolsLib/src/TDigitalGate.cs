/*
 * Models a logic gate symbol of one of seven types, holding one integer level per input and one
 * output level. SetOutputLevel derives the output from the stored inputs. The OutputLevel property
 * setter also redraws, while the direct field write in SetOutputLevel does not. For more than two
 * inputs, the outline is built at run time by appending extra nodes and segments to the two-input
 * outline of that type. Built outlines are shared by all gates through a static cache keyed by
 * gate type and input count. SetNumberOfInputs resets the input array, moves the gate to angle 0,
 * scale 1 and the origin, rebuilds outline and nodes, then restores the saved transform.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Utilities;

namespace DrawToolsLib
{
    public class TDigitalGate : TBasicAnalogObject
    {
        //----------------
        //	Constants
        //----------------
        public enum TDigitalGateType
        {
            /// <summary>
            /// firstGateType and lastGateType alias and and exclusiveNor. numOfGateTypes (7)
            /// matches the lengths of digitalGateTypeStr and numberOfGateInputs, both of which are
            /// indexed by (int)GateType.
            /// </summary>
            and = 0, or = 1, not = 2, exclusiveOr = 3, nand = 4, nor = 5, exclusiveNor = 6,
            firstGateType = 0, lastGateType = 6, numOfGateTypes = 7
        };

        /// <summary>
        /// This must stay in enum order, because position i names gate type i.
        /// </summary>
        public static readonly string[] digitalGateTypeStr = {
            "AND",		"OR",		"NOT",
            "ExOr",		"NAND",		"NOR",
            "ExNOR"
        };

        public const int firstInputIndex = 0;

        /// <summary>
        /// SetNumberOfInputs clamps larger requests to this value.
        /// </summary>
        public const int maxInputs = 25;

        private TDigitalGateType gateType;
        /// <summary>
        /// NumberOfInputs is the entry count of this array, so changing the array changes the input
        /// count.
        /// </summary>
        private TSimpleArray<int> inputLevel;
        private int outputLevel;

        //----------------
        //	Constructors
        //----------------
        public TDigitalGate()	//	Default constructor
            : base(TObjectTypeEnum.gateObject, OutlineStore.DigitalGate.normalizedDigitalGateOutline0)
        {
            // The default gate is an AND gate, with the input array sized for that type and the
            // output at 0.
            Initialize(TDigitalGateType.and, ValuesOfInputNodes(TDigitalGateType.and), 0);
        }

        public TDigitalGate(TBasicObjectId _objId,
                            Point _anchorPt,
                            double _lineSize,
                            Color _fg, Color _bg, double _scale,
                            double _angle,
                            TDeviceOutline _outline,
                            string _name, int _id,
                            TFontStoreReference _fntStoreRef,
                            TDigitalGateType _gateType,
                            TBasicObjects _oldAdornments)
            : base(TObjectTypeEnum.gateObject,
                   _objId,
                   _anchorPt,
                   _lineSize,
                   _fg,
                   _bg,
                   _scale,
                   _outline,
                   _angle,
                   TUpdateOutline.enableUpdateOutline,
                   _name, _id, 0.0,
                   _fntStoreRef,
                   _oldAdornments)
        {
            Initialize(_gateType, ValuesOfInputNodes(_gateType), 0);
        }

        //	Copy constructor. Don't use 'Copy', since it calls the GraphicsObjectL copy constructor and this one calls the
        //				  GraphObjectL constructor.
        private TDigitalGate(TDigitalGate other)
            : base(other)
        {
            // A new TSimpleArray is built from the other gate's levels, so the copy holds its own
            // array object.
            Initialize(other.GateType, new TSimpleArray<int>(other.InputLevel), other.OutputLevel);
        }

        //------------
        //  Protected members.  Come before the public methods since this is where they're set.
        //------------
        private static readonly int[] numberOfGateInputs = { 2, 2, 1, 2, 2, 2, 2 };

        /// <summary>
        /// Being static, one cache serves every gate, so an outline built for, say, a 5-input OR is
        /// reused by all later 5-input ORs.
        /// </summary>
        private static TGateOutlineCache gateOutlineCache = new TGateOutlineCache();

        //	The digital logic of the gates gets build at run-time because we support gates with any number of inputs.

        //-------------------
        //	Public method
        //-------------------
        private void Initialize(TDigitalGateType _gateType, TSimpleArray<int> _inputLevel, int _outputLevel)
        {
            GateType = _gateType;
            InputLevel = _inputLevel;
            OutputLevel = _outputLevel;
        }

        public override TBasicObject CopyOf()			
        {
            return new TDigitalGate(this);
        }

        public TDigitalGateType GateType
        {
            get
            { return gateType; }

            set
            { gateType = value; }
        }

        public int NumberOfInputs
        {
            get
            { return InputLevel.NumberOfEntries; }
        }

        public TSimpleArray<int> InputLevel
        {
            get
            { return inputLevel; }
            set
            { inputLevel = value; }
        }

        public int OutputLevel
        {
            get
            { return outputLevel; }
            set
            {
                outputLevel = value;
                // Writing through the property redraws the gate. SetOutputLevel writes the field
                // directly and does not.
                RefreshDrawing();
            }
        }

        public override string ObjectTypeStr()	{ return "DigitalGate"; }

        public override char ObjectTypeChar()	{ return 'G'; }

        public override TNormalizedOutlineStruct NormalizedOutlineInfo()
        {
            // NOT gates and gates with two or fewer inputs use the fixed table outline for their
            // type. Each call wraps it in a new struct.
            if (GateType == TDigitalGateType.not || NumberOfInputs <= 2)
                return new TNormalizedOutlineStruct(OutlineStore.DigitalGate.staticOutlineInfo[(int)GateType]);

            TNormalizedOutlineStruct normalizedOutline = null;

            //	Check the cache for a pre-existing outline
            TNormalizedOutlineStruct pre_cached = gateOutlineCache.GetCachedOutline((int)GateType, NumberOfInputs);
            if (pre_cached != null)
            {
                // A new struct built from the cached entry is returned, not the cached object
                // itself.
                normalizedOutline = new TNormalizedOutlineStruct(pre_cached);
                return normalizedOutline;
            }

            //	Create a normalized outline from the base one in the table up to GateMax.  	
            normalizedOutline = new TNormalizedOutlineStruct(OutlineStore.DigitalGate.staticOutlineInfo[(int)GateType]);
            TDeviceOutline outline = normalizedOutline.outline;	//	A reference because we'll want to keep adding to it.

            //	Add nodes and the generic segment.  We need to know the kind of gate to get the right one.
            TStaticOutlineSegment[] extraSegmentArray;

            // OR and NOR share one segment set, ExOr and ExNOR share another, and every other type
            // falls to the AND set.
            switch (GateType)
            {
                case TDigitalGateType.or:
                case TDigitalGateType.nor:
                    extraSegmentArray = OutlineStore.DigitalGate.extraOrGate_Seg;
                    break;
                case TDigitalGateType.exclusiveOr:
                case TDigitalGateType.exclusiveNor:
                    extraSegmentArray = OutlineStore.DigitalGate.extraExOrGate_Seg;
                    break;
                default:
                    extraSegmentArray = OutlineStore.DigitalGate.extraAndGate_Seg;
                    break;
            }

            TStaticOutlinePoint[] extraNodeArray;
            // Only the ExOr family has its own extra nodes. OR and NOR use the AND nodes along
            // with their own segments.
            switch (GateType)
            {
                case TDigitalGateType.exclusiveOr:
                case TDigitalGateType.exclusiveNor:
                    extraNodeArray = OutlineStore.DigitalGate.extraExOrNodes;
                    break;
                default:
                    extraNodeArray = OutlineStore.DigitalGate.extraAndNodes;
                    break;
            }

            //	Add our first extra Static Node and Segment 0
            TStaticOutlinePoint newNode = new TStaticOutlinePoint(extraNodeArray[0]);
            // Entry 0 is added once, for the third input. With exactly 3 inputs the loop below
            // does not run.
            TStaticOutlineSegment newSegment = new TStaticOutlineSegment(extraSegmentArray[0]);
            outline.AddNode(newNode);
            outline.AddSegment(newSegment);

            //	New inputs have to add.
            for (int currentNumOfInputs = 4; currentNumOfInputs <= NumberOfInputs; currentNumOfInputs++)
            {
                //	Insert node1
                bool even = (currentNumOfInputs) % 2 == 0;
                // Even input counts take entry 1 and odd counts take entry 2. The offset grows
                // every two inputs and is negated for even counts, so inputs are added in pairs on
                // opposite sides. Trace: 4 gives offset 0, 5 gives 0, 6 gives -extraDeltaY, 7
                // gives +extraDeltaY.
                int extraNodeArrayIndex = even ? 1 : 2;
                int ind = (currentNumOfInputs - 4) / 2;
                int y = OutlineStore.DigitalGate.extraDeltaY * ind * (even ? -1 : 1);
                TStaticOutlinePoint extraNode = new TStaticOutlinePoint(extraNodeArray[extraNodeArrayIndex]);
                extraNode.y += y;
                outline.AddNode(extraNode);

                TStaticOutlineSegment extraSegment = new TStaticOutlineSegment(extraSegmentArray[extraNodeArrayIndex]);
                // Both segment endpoints shift by the same y as the node, keeping the lead
                // attached to it.
                extraSegment.pointArray[0].y += y;
                extraSegment.pointArray[1].y += y;
                outline.AddSegment(extraSegment);
            }

            //	Add the outline to the cache
            TNormalizedOutlineStruct to_cached = new TNormalizedOutlineStruct(normalizedOutline);
            // The cache refuses an existing key and returns false. That result is ignored here.
            gateOutlineCache.AddNewCachedOutline((int)GateType, NumberOfInputs, to_cached);

            return normalizedOutline;
        }

        public override bool HasDeviceValue()			 { return false; }

        /// <summary>
        /// This returns the stored field. It is not recomputed here, so SetOutputLevel must run
        /// after inputs change.
        /// </summary>
        public override int ValueOfDigitalOutput()		{ return outputLevel; }

        public override void Output(ref ctostream oStream)
        {
            OutputTBasicObject(ref oStream);
            // The write order is gate type, input count, then three zero placeholders. Input reads
            // them back in exactly this order.
            oStream.Output((int)GateType);
            oStream.Output(NumberOfInputs);
            oStream.Output(0);	//	notUsed	
            oStream.Output(0);	//	notUsed	
            oStream.Output(0);	//	notUsed	
            oStream.OutputWithNoSpace(' ');

            //	Prints
            OutputTBasicAnalogObject(ref oStream);
            oStream.OutputNewLine();
            OutputAdornmentsAndNodes(ref oStream);
            oStream.OutputNewLine();
        }

        public override void Input(ref ctistream iStream)
        {
            InputWithoutObjectType(ref iStream, TObjectTypeEnum.gateObject);
            int _gateType = 0;
            iStream.Input(ref _gateType);

            // InputLevel is reset to the type's default size before the stored count is applied.
            // This lets SetNumberOfInputs compare against that default and skip work when the
            // counts already match.
            GateType = (TDigitalGateType)_gateType;
            // The default object is an AND gate; a NOT gate read here keeps its one input.
            InputLevel = ValuesOfInputNodes(GateType);
            int inputs = 0;
            iStream.Input(ref inputs);
            int notUsed = 0;
            iStream.Input(ref notUsed);
            iStream.Input(ref notUsed);
            iStream.Input(ref notUsed);

            // For a NOT gate this returns at once, leaving one input whatever count was stored.
            SetNumberOfInputs(inputs);

            //	Create the projection of the symbol.
            TDeviceOutline outline = NormalizedOutlineInfo().outline;
            DeviceOutline = outline;

            InputBasicAnalogObject(ref iStream);
        }

        public override void InvokeUpdateDialog(DrawingCanvas dc, ref TBasicObject newObj)
        {
            TBasicObject self = this;
            TBasicObject newObjReturned = null;

            // The edit dialog is reached through the shared delegate table. Whatever object it
            // hands back is passed out through newObj.
            Dialogs.DialogDelegateArray[(int)Dialogs.TDialogEnum.EditLogicGate](self, ref newObjReturned);
            newObj = newObjReturned;
        }

        //-------------------
        //	Documented functions
        //-------------------

        private static TSimpleArray<int> ValuesOfInputNodes(TDigitalGateType _gateType)
        {
            // The size comes from numberOfGateInputs for the type: 1 for NOT, 2 for every other
            // type.
            TSimpleArray<int> inputValues = new TSimpleArray<int>(numberOfGateInputs[(int)_gateType],
                0, true, TSimpleArraySupport.IntCompareFunction);

            return inputValues;
        }

        private void SetInputs(int newInputs)
        {
            // All existing levels are discarded, and the new inputs all start at 0.
            InputLevel.Flush();

            for (int i = 0; i < newInputs; i++)
                InputLevel.Push(0);
        }

        public TNode ValueOfInputNode(int inputIndex)
        {
            // Node 0 is not an input, so input i sits at Nodes[i + 1].
            return (TNode)Nodes[inputIndex + 1];
        }

        //	Public.  
        public void SetNumberOfInputs(int newInputs)
        {
            // This is a no-op when the count is unchanged, and always for NOT gates.
            if (newInputs == NumberOfInputs || GateType == TDigitalGateType.not)
                return;

            // For example, a request for 30 becomes 25.
            int numOfInputs = (newInputs > maxInputs) ? maxInputs : newInputs;
            SetInputs(numOfInputs);

            //	Store the ActualScale and angle of rotation.
            ResetBounds();
            // Scale, angle and anchor are saved before the gate is normalized, so they can be
            // reapplied after the rebuild.
            double actualScale = ActualScale;
            double angle = RotationAngle;
            Point saveAnchor = new Point(Anchor.X, Anchor.Y);

            //	To Reposition the Gate and its Nodes.  Rotate it back to zero at scale 1.0
            RotateAndScale(Anchor, 0, 1.0, TRotateAdornments.enableRotateAdornments);

            //	Delta to offset it back to 0
            AddDelta(-saveAnchor.X, -saveAnchor.Y);

            //	Rebuild a new OutLine, that will be used to reset the N1, N2, and p1 - p3 nodes of the symbol.
            DeviceOutline = NormalizedOutlineInfo().outline;
            // The nodes are realigned to the rebuilt outline while the gate is still at angle 0,
            // scale 1 and the origin, matching the normalized outline's coordinates.
            ResetNodesToOutline();

            //	Restore it's scale and angle.
            RotateAndScale(Anchor, angle - RotationAngle, actualScale, TRotateAdornments.disableRotateAdornments);

            //	Restore its anchor pt.
            AddDelta(saveAnchor.X, saveAnchor.Y);
        }

        public void SetInputLevel(int inputIndex, int level)
        {
            // Only the stored level changes. Call SetOutputLevel afterwards to update the output.
            inputLevel[inputIndex] = level;
        }

        public void SetOutputLevel()
        {
            // Default sets 0 for any value outside the seven gate types.
            switch (GateType)
            {
                default:
                    outputLevel = 0;
                    break;
                case TDigitalGateType.and:
                case TDigitalGateType.nand:
                {
                    // AND and NAND are decided by the first zero input. For inputs 1,0,1, AND
                    // gives 0 and NAND gives 1. Any nonzero level counts as high.
                    for (int i = 0; i < NumberOfInputs; i++)
                    {
                        if (inputLevel[i] == 0)
                        {
                            outputLevel = (GateType == TDigitalGateType.and) ? 0 : 1;
                            return;
                        }
                    }
                    outputLevel = (GateType == TDigitalGateType.and) ? 1 : 0;
                    break;
                }

                case TDigitalGateType.or:
                case TDigitalGateType.nor:
                {
                    // OR and NOR are decided by the first nonzero input. With all inputs zero, OR
                    // gives 0 and NOR gives 1.
                    for (int i = 0; i < NumberOfInputs; i++)
                    {
                        if (inputLevel[i] != 0)
                        {
                            outputLevel = (GateType == TDigitalGateType.or) ? 1 : 0;
                            return;
                        }
                    }
                    outputLevel = (GateType == TDigitalGateType.or) ? 0 : 1;
                    break;
                }

                case TDigitalGateType.exclusiveOr:
                case TDigitalGateType.exclusiveNor:
                {
                    // Only levels equal to exactly 1 are counted. For inputs 1,1,0 the count is 2,
                    // which is even, so ExOr gives 0 and ExNOR gives 1.
                    int onesCount = 0;
                    for (int i = 0; i < NumberOfInputs; i++)
                        if (inputLevel[i] == 1) onesCount++;

                    bool isEven = ((onesCount % 2) == 0);
                    if (isEven)
                        outputLevel = (GateType == TDigitalGateType.exclusiveOr) ? 0 : 1;
                    else
                        outputLevel = (GateType == TDigitalGateType.exclusiveOr) ? 1 : 0;
                    break;
                }

                case TDigitalGateType.not:
                    // NOT reads only input 0.
                    outputLevel = (inputLevel[0] == 0) ? 1 : 0;
                    break;
            }
        }

        //	ConvertObjectType :  Used to convert a device tool to the right logic type
        public static TDigitalGateType Convert(ToolType tt)
        {
            // This relies on the gate tools being listed in ToolType contiguously and in
            // TDigitalGateType order, starting at firstDigitalGateTool. No range check is made.
            TDigitalGateType gateType = (TDigitalGateType)((int)tt - (int)ToolType.firstDigitalGateTool);
            return gateType;
        }
    }
}
