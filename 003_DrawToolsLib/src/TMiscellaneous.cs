/*
 * Implements several miscellaneous analog devices in one class, chosen by MiscellaneousType. Most
 * extra behavior applies to lamps only. For a lamp, DeviceValue holds the rated voltage, and
 * fields hold rated watts, applied voltage and an on-threshold percent. SetState takes two node
 * voltages, stores the magnitude of their difference as the applied voltage, updates the glow part
 * of the outline and label, and reports whether the lamp switched on or off.
 * InitializeInternalModel places a resistor derived from the rated values in the internal model,
 * tied to the lamp's two node ids. Output writes the type and the three lamp values ahead of the
 * analog data, and Input reads them back in the same order.
 */
using System;
using System.Linq;
using Utilities;
using System.Windows;
using System.Windows.Media;

namespace DrawToolsLib
{
    public class TMiscellaneous : TBasicAnalogObject
    {
        private TMiscellaneousType miscellaneousType;
        private double _lampRatedWatts;
        private double _lampAppliedVoltage;
        private int _lampOnThresholdPercent;

        public enum TMiscellaneousType
        {
            generalMeter = 0,
            DCMotor = 1,
            ACGenerator = 2,
            lamp = 3,
            crystal = 4,
            generalAmplifier = 5,
            idealOpAmp = 6,
        }

        /// <summary>
        /// This must stay in enum order, because ObjectTypeStr indexes it by
        /// (int)MiscellaneousType.
        /// </summary>
        public static readonly string[] typeStr =
        {
            "Meter",			"DCMotor",		"ACGenerator",
            "Lamp",			"Crystal",		"GeneralAmplifier",
            "IdealOpAmp"
        };

        public TMiscellaneous()	//	Default constructor
            : base(TObjectTypeEnum.miscellaneousObject, OutlineStore.Miscellaneous.normalizedMiscellaneousOutline0)
        {
            Initialize(Definitions.defaultMiscellaneousType, 0.0D, 0.0D, 0);
            SetVisibleItems();
        }

        public TMiscellaneous(TBasicObjectId _objId,
                              Point _anchorPt,
                              double _lineSize,
                              Color _fg, Color _bg, double _scale,
                              double _angle,
                              TDeviceOutline _outline,
                              string _name, int _id,
                              double _value,
                              TFontStoreReference _fntStoreRef,
                              TMiscellaneousType _miscellaneousType,
                              double _value2, double _value3,
                              int _value4,
                              TBasicObjects _oldAdornments)
            : base(TObjectTypeEnum.miscellaneousObject,
                   _objId,
                   _anchorPt,
                   _lineSize,
                   _fg, _bg, _scale,
                   _outline,
                   _angle,
                   TUpdateOutline.enableUpdateOutline,
                   _name, _id,
                   _value,
                   _fntStoreRef,
                   _oldAdornments)
        {
            Initialize(_miscellaneousType, _value2, _value3, _value4);

            // A threshold of -1 marks an unset value. A lamp then gets 75 percent.
            if (MiscellaneousType == TMiscellaneousType.lamp && lampOnThresholdPercent == -1)
                lampOnThresholdPercent = 75;

            // This runs after Initialize, so the lamp label and glow use the final field values.
            SetVisibleItems();
        }

        private void Initialize(TMiscellaneousType _miscellaneousType,
                                double _value2, double _value3,	int _value4)
        {
            // The type is set through its property first, which refreshes the adornment and
            // drawing before the lamp fields below are assigned.
            MiscellaneousType = _miscellaneousType;
            lampRatedWatts = _value2;
            lampAppliedVoltage = _value3;
            lampOnThresholdPercent = _value4;
        }

        //	Copy constructor.  Don't use 'Copy', since it calls the GraphicsObjectL copy constructor and this one calls the
        //				   GraphObjectL constructor.
        private TMiscellaneous(TMiscellaneous other)
            : base(other)
        {
            Initialize(other.MiscellaneousType, other.lampRatedWatts,
                       other.lampAppliedVoltage, other.lampOnThresholdPercent);
        }

        public override TBasicObject CopyOf()
        {
            return new TMiscellaneous(this);
        }

        public TMiscellaneousType MiscellaneousType
        {
            get
            { return miscellaneousType; }
            set
            { miscellaneousType = value;
                // Changing the type refreshes the id adornment and redraws.
                SetDeviceIdAdornment();
                RefreshDrawing();
            }
        }

        //--------------------------------------
        //  These methods apply only to lamps.	(At least that was the original stated intent.  Though, it could be made to apply to all Device Values.)
        //--------------------------------------

        private double lampRatedWatts
        {
            get
            { return _lampRatedWatts; }
            set
            { _lampRatedWatts = value; }
        }

        private double lampAppliedVoltage
        {
            get
            { return _lampAppliedVoltage; }
            set
            { _lampAppliedVoltage = value; }
        }

        private int lampOnThresholdPercent
        {
            get
            { return _lampOnThresholdPercent; }
            set
            { _lampOnThresholdPercent = value; }
        }

        /// <summary>
        /// Rated voltage has no field of its own. It lives in the base DeviceValue, and setting it
        /// refreshes the lamp label.
        /// </summary>
        public double LampRatedVoltage
        {
            get
            { return DeviceValue;  }
            set
            { DeviceValue = value;
                LampUpdateIdAdornment();
            }
        }

        public double LampRatedWatts
        {
            get
            { return lampRatedWatts; }
            set
            { lampRatedWatts = value;
                LampUpdateIdAdornment();
            }
        }

        public double LampAppliedVoltage
        {
            get
            { return lampAppliedVoltage; }
            // Setting this does not redraw or change the glow. SetVisibleItems must follow, as
            // SetState does.
            set
            { lampAppliedVoltage = value; }
        }

        public int LampOnThresholdPercent
        {
            get
            { return lampOnThresholdPercent; }
            set
            { lampOnThresholdPercent = value; }
        }

        //	LampOn:  True when the device is to be "on" or glowing.  It is based on the ratio of the applied voltage to the rated voltage.
        private bool LampOn
        {
            get
            {
                double ratedVol = LampRatedVoltage;
                // Only the magnitude counts, so -9 V and 9 V give the same result.
                double appliedVol = Math.Abs(LampAppliedVoltage);

                // A rated voltage of 0 always means off, which also avoids dividing by zero.
                if (ratedVol == 0.0)
                    return false;

                // For a 12 V rating and 9 V applied: 9/12*100 = 75, which is on at the 75
                // threshold.
                double percent = (appliedVol / ratedVol) * 100.0;

                bool result = (percent >= LampOnThresholdPercent);

                return result;
            }
        }

        //	Computes the lamp resistance from VW equations.  Used by the Analog update functions.
        public double LampResistance
        {
            get
            {
                double ratedVol = LampRatedVoltage;
                double ratedWatts = LampRatedWatts;

                // Only rated values are used, so the resistance does not vary with the applied
                // voltage.
                double resistance = Utilities.OhmsLaw.OhmsLaw_R_from_V_and_W(ratedVol, ratedWatts);

                return resistance;
            }
        }

        //------------------
        //	TBasicObject overridden methods
        //------------------

        public override string ObjectTypeStr()
        {
            return typeStr[(int)MiscellaneousType];
        }

        public override char ObjectTypeChar()
        {
            // Op-amps report 'A', lamps 'L', and every other type 'M'.
            switch (MiscellaneousType)
            {
                case TMiscellaneousType.idealOpAmp:
                    return 'A';
                case TMiscellaneousType.lamp:
                    return 'L';
                default:
                    return 'M';
            }
        }

        public override TNormalizedOutlineStruct NormalizedOutlineInfo()
        {
            return new TNormalizedOutlineStruct(
            OutlineStore.Miscellaneous.staticOutlineInfo[(int)MiscellaneousType]);
        }

        //	Set the symbol and adornment that appear depending upon the Lamp's ratedVol, ratedWatts and appliedVol
        public override void SetVisibleItems()
        {
            // Non-lamps have no state-dependent items, so this returns at once.
            if (MiscellaneousType != TMiscellaneousType.lamp)
                return;

            LampUpdateIdAdornment();
            TDeviceOutline outline = DeviceOutline;
            // The outline part selected by the lamp type's enum value is shown only while LampOn
            // holds.
            bool vis = LampOn;
            outline.SetVisibility((int)TMiscellaneousType.lamp, vis);

            RefreshDrawing();
        }

        //	Build the Analog Model for a Lamp.  Add a Resistor complete with Nodes.
        public override void InitializeInternalModel()
        {
            if (MiscellaneousType != TMiscellaneousType.lamp)
                return;

            // Without an internal model there is nowhere to add the resistor, so nothing is built.
            if (!InternalModelIsPresent)
                return;

            TNode firstNode = (TNode)Nodes[0];		//	Retrieve N1
            TNode secondNode = (TNode)Nodes[1];		//	Retrieve N2
            TBasicObjectId firstNodeId = firstNode.ObjectId;
            TBasicObjectId secondNodeId = secondNode.ObjectId;
            double lampResistance = LampResistance;

            //	Create a resistor with the Nodes.
            TResistor resistor = new TResistor();
            resistor.ResistorType = TResistor.TResistorType.resistor;
            resistor.DeviceValue = lampResistance;
            TNode modelFirstNode = (TNode)resistor.Nodes[0];		//	Retrieve N1
            TNode modelSecondNode = (TNode)resistor.Nodes[1];		//	Retrieve N2
            // The resistor's nodes take the lamp's node ids, so in the model it connects to the
            // same circuit nodes as the lamp.
            modelFirstNode.ObjectId = firstNodeId;
            modelSecondNode.ObjectId = secondNodeId;

            TInternalModel internalModel = InternalModel;
            TBasicObjects modelObjects = internalModel.ModelObjects;
            // The resistor always goes in at index 1 of the model's object list.
            modelObjects.AddAt(resistor, 1);
        }

        public override void Output(ref ctostream oStream)
        {
            OutputTBasicObject(ref oStream);
            // Output writes the type, rated watts, applied voltage and threshold, in that order.
            oStream.Output((int)MiscellaneousType);
            oStream.Output(lampRatedWatts);
            oStream.Output(lampAppliedVoltage);
            oStream.Output(lampOnThresholdPercent);
            oStream.OutputWithNoSpace(' ');
            OutputTBasicAnalogObject(ref oStream);
            oStream.OutputNewLine();
            OutputAdornmentsAndNodes(ref oStream);
            oStream.OutputNewLine();
        }

        public override void Input(ref ctistream iStream)
        {
            InputWithoutObjectType(ref iStream, TObjectTypeEnum.miscellaneousObject);
            int temp_miscellaneousType = 0;
            iStream.Input(ref temp_miscellaneousType);
            double temp_lampRatedWatts = 0.0;
            iStream.Input(ref temp_lampRatedWatts);
            double temp_lampAppliedVoltage = 0.0;
            iStream.Input(ref temp_lampAppliedVoltage);
            int _lampOnThresholdPercent = 0;
            iStream.Input(ref _lampOnThresholdPercent);

            MiscellaneousType = (TMiscellaneousType)temp_miscellaneousType;
            lampRatedWatts = temp_lampRatedWatts;
            lampAppliedVoltage = temp_lampAppliedVoltage;
            lampOnThresholdPercent = _lampOnThresholdPercent;

            // A lamp read from an input file version below 203 gets a 75 percent threshold,
            // whatever value was read.
            if ((MiscellaneousType == TMiscellaneousType.lamp) &&
                (globals.currentInputFileVersion < 203))
            {
                lampOnThresholdPercent = 75;
            }

            // The outline comes from the static table for the type. It is set before the analog
            // data is read.
            DeviceOutline = new TDeviceOutline(OutlineStore.Miscellaneous.staticOutlineInfo[(int)MiscellaneousType].outline);
            InputBasicAnalogObject(ref iStream);
            // This runs last, once all stream data has been read, so the label and glow reflect
            // the loaded values.
            SetVisibleItems();
        }

        public override void InvokeUpdateDialog(DrawingCanvas dc, ref TBasicObject newObj)
        {
            TBasicObject self = this;
            TBasicObject newObjReturned = null;

            // Lamps open the lamp dialog, and every other type opens the generic device dialog.
            // Either way, the returned object goes out through newObj.
            if (MiscellaneousType == TMiscellaneousType.lamp)
            {
                Dialogs.DialogDelegateArray[(int)Dialogs.TDialogEnum.EditLamp](self, ref newObjReturned);
            }
            else	//	All other miscellaneous objects.
            {
                Dialogs.DialogDelegateArray[(int)Dialogs.TDialogEnum.EditDevice](self, ref newObjReturned);
            }
            newObj = newObjReturned;
        }

        //------------------
        //	TBasicAnalogObject overridden methods
        //------------------
        public void SetState(TComplex v1, TComplex v2, ref bool stateHasChanged)
        {
            // The flag is cleared first, so every early return reports no change.
            stateHasChanged = false;

            if (MiscellaneousType != TMiscellaneousType.lamp)
                return;

            if (!InternalModelIsPresent)
                return;
            // The internal model is built lazily on first use.
            if (!InternalModelHasBeenInitialized)
                InitializeInternalModel();

            //	Compute the applied voltage
            TComplex appliedVol = v1 - v2;
            // The difference is a complex voltage, and only its magnitude is kept, so phase is
            // ignored. For 3+4j against 0, the applied voltage is 5.
            double appliedVolDbl = appliedVol.Abs;

            //	Save the lampOn state.
            bool wasLampOn = LampOn;

            //	Set the applied voltage to what we have just computed.
            LampAppliedVoltage = appliedVolDbl;

            //	Compare the before and after lampOn states
            bool isLampOn = LampOn;

            //	If they're different, set the stateHasChanged flag.
            SetVisibleItems();
            // The on/off state is compared before and after the voltage update. SetVisibleItems
            // has already redrawn either way.
            stateHasChanged = (wasLampOn != isLampOn);
        }

        private void LampUpdateIdAdornment()
        {
            string voltageValStr;
            string powerValStr;

            if (miscellaneousType != TMiscellaneousType.lamp)
                return;

            //	Retrieve the values properties from lamp and display them in text.
            double ratedVol = LampRatedVoltage;
            double ratedWatts = LampRatedWatts;

            // When both rated values are 0, the label is left as it was.
            if (ratedVol == 0.0 && ratedWatts == 0.0)
                return;

            voltageValStr = null;
            powerValStr = null;
            ValueFormatter.MakeNumberAndUnitsString(ref voltageValStr, ratedVol,
                                      TObjectValueType.voltageValueType, 0);
            ValueFormatter.MakeNumberAndUnitsString(ref powerValStr, ratedWatts,
                                      TObjectValueType.powerValueType, 0);

            // The label is the formatted voltage, a slash, then the formatted power.
            string str = voltageValStr + "/" + powerValStr;

            //	Set the adornment text as well.
            GraphicsText idAdor = ValueOfAdornment(TAdornmentEnum.valueAdornment);
            idAdor.Text = str;

            RefreshDrawing();
        }

        public static TMiscellaneousType Convert(ToolType _tt)
        {
            // This relies on the miscellaneous tools being listed in ToolType contiguously and in
            // enum order, starting at firstMiscellaneousTool. No range check is made.
            int z = (int)_tt - (int)ToolType.firstMiscellaneousTool;
            TMiscellaneousType tmt = (TMiscellaneousType)z;
            return tmt;
        }
    }
}
