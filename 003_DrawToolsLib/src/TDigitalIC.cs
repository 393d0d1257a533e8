/*
 * A digital IC schematic object: a rectangular outline sized by its counts of side and top pins,
 * with optional pin markers and pin numbers, a part number and name kept in adornments, and a
 * child circuit of copied objects. Outlines come from one TDigitalICOutlineStore shared by all ICs
 * and created lazily through IcOutlineStore. Every constructor runs Init after the base
 * constructor. Draw labels pins in facing pairs using OppositePinNumber and PinNumberLocations.
 * Output and Input write and read counts, flags, reserved integers, analog data and child objects
 * in one fixed order, and SetConnectingWireInfo keeps one internal wire slot per pin.
 */
using System;
using System.Windows;
using System.Windows.Media;

using Utilities;

namespace DrawToolsLib
{
    public class TDigitalIC : TBasicAnalogObject
    {
        // constructors
        public TDigitalIC() :
            base(TObjectTypeEnum.icObject,
                IcOutlineStore.FindDeviceOutline(8, 0))
        {
            // A default IC has 8 pins on each side and none on the top and bottom edges, matching
            // the outline passed to the base constructor.
            Init(8, 0, false, false, "", null);
        }

        /// <summary>
        /// Builds an IC from stored or edited values. The outline comes from the shared store for
        /// the given pin counts, and Init then copies the child circuit objects.
        /// </summary>
        public TDigitalIC(TBasicObjectId _objId, System.Windows.Point _anchorPt,
                double _lineSize, Color _fg, Color _bg, double _scale, double _angle, string _name, int _id,
                TFontStoreReference _fntStoreRef, string _partNum, int _sideInputs, int _topInputs,
                bool _showPins, bool _showPinNumbers,
                TBasicObjects _circuitObjects, TBasicObjects _oldAdornments) :
            base(TObjectTypeEnum.icObject, _objId, _anchorPt, _lineSize, _fg, _bg, _scale,
                IcOutlineStore.FindDeviceOutline(_sideInputs, _topInputs),
                _angle, TUpdateOutline.enableUpdateOutline, _name, _id, 0,
                _fntStoreRef, _oldAdornments)
        {
            Init(_sideInputs, _topInputs, _showPins, _showPinNumbers, _partNum, _circuitObjects);
        }

        /// <summary>
        /// Passing ic's child objects to Init gives each child a fresh CopyOf, so the copy and the
        /// source do not share child objects.
        /// </summary>
        public TDigitalIC(TDigitalIC ic) :
            base(ic)
        {
            Init(ic.NumOfSideInputs, ic.NumOfTopInputs, 
                 ic.ShowPins, ic.ShowPinNumbers,
                 ic.PartNum, ic.ChildCircuitBasicObjects);
        }

        /// <summary>
        /// Sets pin counts and flags and writes the part number into the value adornment, with null
        /// becoming an empty string. It then replaces the child list and the wire list with new
        /// lists. Each of these property setters also calls RefreshDrawing.
        /// </summary>
        private void Init(int _sideInputs,        // number of pins on left and right sides
                            int _topInputs,         // number of pins on top and bottom
                            bool _showPins,
                            bool _showPinNumbers,
                            string _partNum,         // part number string
                            TBasicObjects _childCircuitBasicObjects
                            )
        {
            NumOfSideInputs = _sideInputs;   // number of pins on left and right sides
            NumOfTopInputs = _topInputs;     // number of pins on top and bottom
            ShowPins = _showPins;
            ShowPinNumbers = _showPinNumbers;

            PartNum = _partNum != null ? String.Copy(_partNum) : "";
            ChildCircuitDrawingCanvas = null;
            // A new list is made even when the source is null, so the child list starts empty
            // rather than null.
            ChildCircuitBasicObjects = new TBasicObjects();

            // Copy objects. Make new copies so when we close the window, we
            // can restore the outline to what it was before editing/changes
            // were made.

            if (_childCircuitBasicObjects != null)
            {
                foreach (TBasicObject bo in _childCircuitBasicObjects)
                {
                    TBasicObject newObjCopy = bo.CopyOf();

                    ChildCircuitBasicObjects.Add(newObjCopy);
                }
            }

            // Starts empty. SetConnectingWireInfo grows it to one slot per pin as wires are set.
            internalWires = new TBasicObjects();
        }

        public override TBasicObject CopyOf()
        {
            return new TDigitalIC(this);
        }

        //                          VARIABLES

        // a static instance of the outline store. This object stores the
        // minimal number of "canned" outlines for digital ICs and returns
        // them on a per-request basis.

        private static int[] SideInputsMinMax = { 8, 18 };
        private static int[] TopInputsMinMax = { 0, 18 };

        private static LOGFONT pinNumberFont = new LOGFONT
                        (
                            -6,         // lfHeight
                            0,          // lfWidth
                            0,          // lfEscapement
                            0,          // lfOrientation
                            0,          // lfWeight
                            0,          // lfItalic
                            0,          // lfUnderline
                            0,          // lfStrikeOut
                            0,          // lfCharSet
                            0,          // lfOutPrecision
                            0,          // lfClipPrecision
                            2,          // lfQuality
                            0x22,       // lfPitchAndFamily
                            "Times New Roman",    // lfFaceName
                            FontStretches.Normal
                        );
        /// <summary>
        /// Built on first use by PinNumberTypeface and then shared by all ICs.
        /// </summary>
        private static Typeface pinNumberTypeface = null;
        private int numOfSideInputs;  // number of pins on left and right sides
        private int numOfTopInputs;  // number of pins on top and bottom
        private bool showPins;
        private bool showPinNumbers;
        private TBasicObjects childCircuitBasicObjects; // Special outline for this CircuitObject
        private TBasicObjects internalWires;   // stores terminal connecting wires.
        private DrawingCanvas childCircuitDrawingCanvas;
        // store
        private static TDigitalICOutlineStore outlineStore;

        /// <summary>
        /// Creates the typeface from pinNumberFont once and afterwards returns the cached instance.
        /// </summary>
        private static Typeface PinNumberTypeface
        {
            get
            {
                if (pinNumberTypeface == null)
                {
                    pinNumberTypeface = pinNumberFont.MakeTypeface();
                };
                return pinNumberTypeface;
            }
        }
        //                          PROPERTIES

        public string PartNum
        {
            // The part number has no field of its own; it is the value adornment's text. Reads and
            // writes both go through ValueOfAdornment, and writes redraw the IC.
            get
            {
                GraphicsText adorn = ValueOfAdornment(TAdornmentEnum.valueAdornment);
                return adorn.Text;
            }
            set
            {
                GraphicsText adorn = ValueOfAdornment(TAdornmentEnum.valueAdornment);

                adorn.Text = value;
                RefreshDrawing();
            }
        }

        /// <summary>
        /// Works like PartNum, but uses the name adornment.
        /// </summary>
        public string PartName
        {
            get
            {
                GraphicsText adorn = ValueOfAdornment(TAdornmentEnum.nameAdornment);
                return adorn.Text;
            }
            set
            {
                GraphicsText adorn = ValueOfAdornment(TAdornmentEnum.nameAdornment);

                adorn.Text = value;
                RefreshDrawing();
            }
        }

        public DrawingCanvas ChildCircuitDrawingCanvas
        {
            get { return childCircuitDrawingCanvas;  }
            set { childCircuitDrawingCanvas = value; }
        }

        public TBasicObjects ChildCircuitBasicObjects
        {
            get { return childCircuitBasicObjects; }
            set { childCircuitBasicObjects = value; }
        }

        // number of pins on left and right sides
        public int NumOfSideInputs
        {
            get { return numOfSideInputs; }
            set { numOfSideInputs = value; RefreshDrawing(); }
        }

        // number of pins on top and bottom
        public int NumOfTopInputs
        {
            get { return numOfTopInputs; }
            set { numOfTopInputs = value; RefreshDrawing();}
        }

        /// <summary>
        /// Counts both sides plus both edges. For example, 8 side and 2 top inputs give 8*2 + 2*2 =
        /// 20 pins.
        /// </summary>
        public int NumberOfPins
        {
            get { return NumOfSideInputs * 2 + NumOfTopInputs * 2; }
        }

        public bool ShowPins
        {
            get { return showPins; }
            set {showPins = value; RefreshDrawing();}
        }

        public bool ShowPinNumbers
        {
            get { return showPinNumbers; }
            set { showPinNumbers = value; RefreshDrawing(); }
        }

        public enum TCountControl
        {
            doNotIncludeBaseObject,
            includeBaseObject
        }

        /// <summary>
        /// Returns 0 when the list is null. With doNotIncludeBaseObject, a base object at index 0
        /// is left out, but a base object elsewhere is still counted. For example, a base object
        /// followed by 3 terminals counts as 4 with includeBaseObject and 3 without it.
        /// </summary>
        public int NumberOfCircuitObjects(TCountControl cc)
        {
            TBasicObjects childObjs = ChildCircuitBasicObjects;

            if (childObjs == null)
                return 0;

            int numObjects = ChildCircuitBasicObjects.NumberOfObjects;

            if (numObjects > 0 && cc == TCountControl.doNotIncludeBaseObject)
            {
                TBasicObject bo = childObjs[0];

                if (bo.ObjectType == TObjectTypeEnum.baseObject)
                {
                    numObjects--;
                }
            }

            return numObjects;
        }

        public int NumberOfInternalWires
        {
            get { return internalWires.NumberOfObjects; }
        }

        /// <summary>
        /// One store shared by all ICs, created on first access, so ICs with equal pin counts reuse
        /// one cached entry.
        /// </summary>
        public static TDigitalICOutlineStore IcOutlineStore
        {
            get
            {
                if (outlineStore == null)
                {
                    outlineStore = new TDigitalICOutlineStore();
                }
                return outlineStore;
            }
        }

        // methods

        public override string ObjectTypeStr()
        {
            return "<object type name>";
        }

        public override char ObjectTypeChar()
        {
            return 'I';
        }

        public override bool HasDeviceValue()
        {
            return false;
        }

        public override bool IsScalable()
        {
            return false;
        }

        /// <summary>
        /// Appends the child circuit's object ids after this object's own ids.
        /// </summary>
        public override void ViewObjectIds(ref TSimpleArray<int> ids)
        {
            base.ViewObjectIds(ref ids);
            if (NumberOfCircuitObjects(TCountControl.includeBaseObject) > 0)
            {
                TBasicObjects childObjs = ChildCircuitBasicObjects;
                childObjs.ViewObjectIds(ref ids);
            }
        }

        /// <summary>
        /// Shifts the ids of the child objects as well as this object's own, passing delta and
        /// minId on unchanged.
        /// </summary>
        public override void AddObjectIdDelta(int delta, int minId)
        {
            base.AddObjectIdDelta(delta, minId);
            if (NumberOfCircuitObjects(TCountControl.includeBaseObject) > 0)
            {
                TBasicObjects childObjs = ChildCircuitBasicObjects;
                childObjs.AddObjectIdDelta(delta, minId);
            }
        }

        /// <summary>
        /// Returns a new struct built from the store's cached entry for the current pin counts.
        /// </summary>
        public override TNormalizedOutlineStruct NormalizedOutlineInfo()
        {
            TNormalizedOutlineStruct nos = IcOutlineStore.FindOutlineStruct(NumOfSideInputs, NumOfTopInputs);

            return nos;
        }

        /// <summary>
        /// pinNumber is 1-based, so pin 1 is slot 0. A slot may hold null if no wire has been set
        /// for that pin.
        /// </summary>
        public TBasicObject GetWire(int pinNumber)
        {
            TBasicObject bo = (TBasicObject)internalWires[pinNumber - 1];
            return bo;
        }

        /// <summary>
        /// Returns the first plain terminal in the child circuit whose DeviceId equals pinNumber.
        /// Returns null if none matches, or if there is nothing besides a leading base object.
        /// </summary>
        public TTerminal FindTerminal(int pinNumber)
        {
            if (NumberOfCircuitObjects(TCountControl.doNotIncludeBaseObject) > 0)
            {
                foreach(TBasicObject bo in ChildCircuitBasicObjects)
                { 
                    if (bo.ObjectType == TObjectTypeEnum.terminalObject)
                    {
                        TTerminal terminal = (TTerminal)bo;

                        if (terminal.TerminalType == TTerminal.TTerminalType.terminal
                            &&  terminal.DeviceId == pinNumber)
                        {
                            return terminal;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gives the pin facing pin across the outline. Pins are numbered down the x = 0 side,
        /// along the y = 2h edge, up the x = 2w side and back along the y = 0 edge. For 8 side and
        /// 2 top inputs, pin 1 gives 1 + 7*2 + 2 + 1 = 18, and pin 9 (topPin 1) gives 9 + 1*2 + 8 +
        /// 1 = 20.
        /// </summary>
        private static int OppositePinNumber(TDigitalIC ic, int pin) {
            int result;
            if (pin <= ic.NumOfSideInputs) {
                result = pin + (ic.NumOfSideInputs - pin) * 2 + ic.NumOfTopInputs + 1;
            }
            else {
                int topPin = pin - ic.NumOfSideInputs;
                result = pin + (ic.NumOfTopInputs - topPin) * 2 + ic.NumOfSideInputs + 1;
            }

            return result;
        }

        /// <summary>
        /// Uses the node anchors of both pins, taking pins as 1-based indexes into Nodes. location1
        /// is 10 units from pin1 toward pin2, and location2 is 10 units short of pin2, each offset
        /// to place the text origin. For example, anchors (0,0) and (80,0) give length 80 and angle
        /// 0, so location1 = (5,-3.5) and location2 = (66.5,-3.5).
        /// </summary>
        private static void PinNumberLocations(TDigitalIC ic, int pin1, int pin2, out Point location1, out Point location2) {
            TNode node1 = (TNode)ic.Nodes[pin1 - 1];
            TNode node2 = (TNode)ic.Nodes[pin2 - 1];
            Point anchor1 = node1.Anchor;
            Point anchor2 = node2.Anchor;
            TComplex vector = new TComplex(anchor2.X - anchor1.X, anchor2.Y - anchor1.Y);
            double l = 0;
            double t = 0;

            vector.MagnitudeAndAngleOf(ref l, ref t, TComplex.TAngleType.angleInRadians);

            TComplex c1 = new TComplex(10, t, TComplex.TAngleType.angleInRadians);
            TComplex c2 = new TComplex(l - 10, t, TComplex.TAngleType.angleInRadians);

            location1 = new Point(anchor1.X + c1.re - 5, anchor1.Y + c1.im - 3.5);
            location2 = new Point(anchor1.X + c2.re - 3.5, anchor1.Y + c2.im - 3.5);
            return;
        }

        /// <summary>
        /// Numbers above 20 are shown by their last digit unless that digit is zero, so 23 shows 3
        /// while 30 and 20 stay as they are. Text is 6 units high in the pin-number typeface.
        /// </summary>
        private static void DrawPinNumber(DrawingContext dc, int pinNumber, Point location) {
            int a = pinNumber;

            if (a > 20)
            {
                int n = a % 10;
                if (n != 0)
                    a = n;
            }

            string s = a.ToString();
            FormattedText ft = new FormattedText(s,
                        System.Globalization.CultureInfo.InvariantCulture,
                            FlowDirection.LeftToRight,
                            PinNumberTypeface,
                            6.0, Definitions.defaultDigitalICBrush);

            dc.DrawText(ft, location);
        }

        private static TNormalizedOutlineStruct GetOutlineStruct(int sideInputs, int topInputs)
        {
            TNormalizedOutlineStruct nos = IcOutlineStore.FindOutlineStruct(sideInputs, topInputs);
            
            return nos;
        }

        /// <summary>
        /// Draws the base object first. It then draws the bounds selector only when the IC is not
        /// selected and ShowPins is on, and draws pin numbers when ShowPinNumbers is set.
        /// </summary>
        public override void Draw(DrawingContext dc)
        {
            int num, num2;
            Point point, point2;
            base.Draw(dc);

            if ( ! (IsSelected || ! ShowPins))
            {
                BAODrawBoundsSelector(TDrawBoundsType.noDrawBounds, dc);
            }

            if ( ShowPinNumbers )
            {
                // Each pass labels one pin and its opposite, so only the first side + top pins are
                // walked.
                num = NumOfSideInputs + NumOfTopInputs;
                num2 = 1;
                while (num2 <= num)
                {
                    // When there are top inputs, pin side + 1 and pin side + top are skipped, and
                    // so are their opposites. For example, with 8 side and 2 top inputs, pins 9
                    // and 10 are skipped along with 20 and 19.
                    if ( !(NumOfTopInputs > 0 && (num2 == (NumOfSideInputs+1) || num2 == (NumOfSideInputs + NumOfTopInputs))))
                    {
                        // Stops labelling when Nodes holds fewer entries than the pin numbers
                        // need, so Nodes is not indexed past its end.
                        if (num2 > Nodes.NumberOfObjects)
                        {
                            break;
                        }
                        int num3 = OppositePinNumber(this, num2);
                        if (num3 > Nodes.NumberOfObjects)
                        {
                            break;
                        }
                        PinNumberLocations(this, num2, num3, out point, out point2);
                        DrawPinNumber(dc, num2, point);
                        DrawPinNumber(dc, num3, point2);
                    }
                    num2++;
                }
            }
        }

        /// <summary>
        /// Works only on the child circuit's connection locations; no base call is made.
        /// </summary>
        public override void UpdateConnectionLocations(TBasicObjects objects)
        {
            if (NumberOfCircuitObjects(TCountControl.includeBaseObject) > 0)
            {
                TBasicObjects childObjs = ChildCircuitBasicObjects;
                TBasicObjects.UpdateConnectionLocations(childObjs);
            }
            return;
        }

        public override void UpdateFontStore(TFontStore fs)
        {
            // Passes the same font store to the child circuit after the base update.
            base.UpdateFontStore(fs);
            if (NumberOfCircuitObjects(TCountControl.includeBaseObject) > 0)
            {
                TBasicObjects childObjs = ChildCircuitBasicObjects;
                childObjs.UpdateFontStore(fs);
            }
            return;
        }

        public override void ReplaceFontStore(TFontStore newFontStore)
        {
            // Passes the new font store to the child circuit after the base replacement.
            base.ReplaceFontStore(newFontStore);
            if (NumberOfCircuitObjects(TCountControl.includeBaseObject) > 0)
            {
                TBasicObjects childObjs = ChildCircuitBasicObjects;
                childObjs.ReplaceFontStore(newFontStore);
            }
            return;
        }

        /// <summary>
        /// Writes common object data, then side and top counts, the two show flags, the child
        /// count, five zeros, the analog data, and then adornments and nodes. Every child that is
        /// not a base object follows. Input reads the same order, so a change here needs a matching
        /// change there.
        /// </summary>
        public override void Output(ref ctostream oStream)
        {
            // Leaves out a base object at index 0; the loop below also skips base-object children,
            // so that object is neither counted nor written.
            int num = NumberOfCircuitObjects(TCountControl.doNotIncludeBaseObject);
            OutputTBasicObject(ref oStream);
            oStream.Output(NumOfSideInputs);
            oStream.Output(NumOfTopInputs);
            oStream.Output(ShowPins);
            oStream.Output(ShowPinNumbers);
            oStream.Output(num);
            oStream.Output(0);
            oStream.Output(0);
            oStream.Output(0);
            oStream.Output(0);
            oStream.Output(0);
            oStream.OutputWithNoSpace(' ');
            OutputTBasicAnalogObject(ref oStream);
            oStream.OutputNewLine();
            OutputAdornmentsAndNodes(ref oStream);
            oStream.OutputNewLine();

            if (num > 0)
            {
                // object #0 in child should be a base object. Don't output it.

                foreach(TBasicObject bo in ChildCircuitBasicObjects)
                {
                    if (bo.ObjectType == TObjectTypeEnum.baseObject)    // ignore bo[0]
                    {
                    }
                    else bo.Output(ref oStream);
                }
            }
            return;
        }

        /// <summary>
        /// Reads the layout that Output writes. Files older than version 108 have no show flags or
        /// child count, so both flags become false and no child objects are read. The device
        /// outline is looked up from the read pin counts before the analog data is read.
        /// </summary>
        public override void Input(ref ctistream iStream)
        {
            int sideInputs = 0, topInputs = 0;
            int unused_int = 0;
            int numberOfChildObjects = 0;
            bool show_pins = false;
            bool show_pin_numbers = false;

            InputWithoutObjectType(ref iStream, TObjectTypeEnum.icObject);

            iStream.Input(ref sideInputs);
            NumOfSideInputs = sideInputs;
            iStream.Input(ref topInputs);
            NumOfTopInputs = topInputs;

            if (globals.currentInputFileVersion >= 108)
            {
                iStream.Input(ref show_pins);
                ShowPins = show_pins;
                iStream.Input(ref show_pin_numbers);
                ShowPinNumbers = show_pin_numbers;
                iStream.Input(ref numberOfChildObjects);
            }
            else
            {
                ShowPins = false;
                ShowPinNumbers = false;
            }

            // These five integers are read and discarded for every file version.
            iStream.Input(ref unused_int);    // reserved values
            iStream.Input(ref unused_int);
            iStream.Input(ref unused_int);
            iStream.Input(ref unused_int);
            iStream.Input(ref unused_int);

            TDeviceOutline outline = IcOutlineStore.FindDeviceOutline(NumOfSideInputs, NumOfTopInputs);
            DeviceOutline = outline;

            InputBasicAnalogObject(ref iStream);

            if (numberOfChildObjects > 0)
            {
                // restore objects in the child circuit.

                for (int i=1; i <=numberOfChildObjects; i++)
                {
                    TBasicObject bo = null;

                    // Each child object is read by the canvas reader and appended to the child
                    // list.
                    DrawingCanvas.InputObject(out bo, iStream);

                    ChildCircuitBasicObjects.Add(bo);
                }
            }

            return;
        }
        /// <summary>
        /// Runs the EditIC dialog delegate on this IC. newObj receives whatever the dialog puts in
        /// newObject, which starts as null.
        /// </summary>
        public override void InvokeUpdateDialog(DrawingCanvas dc, ref TBasicObject newObj)
        {
            TBasicObject earlierObj = this;
            TBasicObject newObject = null;
            
            Dialogs.DialogDelegateArray[(int)Dialogs.TDialogEnum.EditIC].
                Invoke(earlierObj, ref newObject);

            newObj = newObject;
        }

        /// <summary>
        /// Gives half the outline height: 5 per pin plus 5, but never below 20. For example, 8 side
        /// inputs give max(20, 45) = 45, so the outline is 90 tall.
        /// </summary>
        public static double Height(int sideInputs)
        {
            double ret = Math.Max(20, (sideInputs + 1) * 5);

            return ret;
        }

        /// <summary>
        /// Gives half the outline width by the same rule: 0 top inputs give 20, and 6 give 35.
        /// </summary>
        public static double Width(int topInputs)
        {
            double ret = Math.Max(20, ((topInputs + 1) * 5));

            return ret;
        }

        /// <summary>
        /// Ties pin pinNumber (1-based) to a terminal's node through an internal wire that starts
        /// at this IC's pin node. The wire list is padded with null slots up to the pin, then the
        /// slot's wire is created or has its four ids reset.
        /// </summary>
        public void SetConnectingWireInfo(int pinNumber,
                                          TBasicObjectId terminalObjId,
                                          TBasicObjectId terminalNodeId)
        {
            // create space for wires if needed.

            int numCurrentWires = NumberOfInternalWires - 1;  // Index
            int wireIndex       = pinNumber - 1;              // Index

            if (wireIndex > numCurrentWires)
            {
                // For example, with an empty list and pin 3, numCurrentWires is -1 and wireIndex
                // is 2, so 3 nulls are added for slots 0 to 2.
                int numWiresNeeded = wireIndex - numCurrentWires;

                for (int i = 1; i <= numWiresNeeded; i++)
                {
                    internalWires.Add(null);
                }
            }

            TBasicObjectId digitalICObjId = ObjectId;
            // Nodes must already hold at least pinNumber nodes. The pin's node becomes the wire's
            // start.
            TNode pinNode =(TNode)Nodes[pinNumber - 1];
            TBasicObjectId pinNodeId = pinNode.ObjectId;

            TWire deviceWire = (TWire)GetWire(pinNumber);

            if (deviceWire == null)
            {
                // create and init the wire.

                Point initialPoint = new Point(0, 0);
                // Both end points start at (0,0); only the ids tie the wire to the pin and the
                // terminal.
                deviceWire = new TWire(digitalICObjId,
                                        pinNodeId,
                                        initialPoint, terminalObjId, terminalNodeId,
                                        initialPoint, null);

                internalWires[pinNumber - 1] = deviceWire;
            }
            else
            {
                deviceWire.StartObjectId =  digitalICObjId;
                deviceWire.StartNodeId = pinNodeId;
                deviceWire.EndObjectId = terminalObjId;
                deviceWire.EndNodeId = terminalNodeId;
            }
            return;
        }

    
    
    
    }
}
