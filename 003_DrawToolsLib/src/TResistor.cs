using System;
using DrawApp;
using System.Windows;
using System.Windows.Media;

namespace DrawToolsLib
{
    public class TResistor : TBasicAnalogObject
    {
        /// <summary>
        /// Indexed by TResistorType, so the order must match the enum.
        /// </summary>
        static public readonly string[] typeStr = { "resistor", "pot", "varRes" };

        public enum TResistorType
        {
            resistor,
            potentiometer,
            variableResistor
        };

        private TResistorType resistorType_;

// constuctors
//////////////

        public TResistor()
            : base(TObjectTypeEnum.resistorObject,
                   OutlineStore.Resistor.normalizedResistorOutline0)
        {
            initValuesResistor(TResistorType.resistor);
        }


        public TResistor(
            TBasicObjectId _objId, Point _anchorPt, double _lineSize,
            Color _fg, Color _bg, double _scale, double _angle,
            TDeviceOutline _outline,
            string _name, int _id, double _value,
            Utilities.TFontStoreReference _fntStoreRef, TResistorType _resistorType,
            TBasicObjects _oldAdornments)
            : base(TObjectTypeEnum.resistorObject, _objId,
                   _anchorPt, _lineSize,
                   _fg, _bg, _scale, _outline, _angle,
                   TUpdateOutline.enableUpdateOutline,
                   _name, _id, _value, _fntStoreRef, _oldAdornments)
        {
            initValuesResistor(_resistorType);
        }


        /// <summary>
        /// Used by CopyOf. Base data is copied by the base constructor, and the resistor kind is
        /// copied here.
        /// </summary>
        private TResistor(TResistor someResistor)
            : base((TBasicAnalogObject)someResistor)
        {
            initValuesResistor(someResistor.ResistorType);
        }

///////////////////
// concrete methods
///////////////////

        public override TBasicObject CopyOf()
        {
            return new TResistor(this);
        }


        private void initValuesResistor(TResistorType _resistorType)
        {
            ResistorType = _resistorType;
        }


        public TResistorType ResistorType
        {
            get { return resistorType_; }
            set { resistorType_ = value; }
        }
        

        static public TResistorType Convert(ToolType tt)
        {
            // Assumes the three resistor tools are ToolType 12, 13 and 14, in enum order, so 13
            // gives potentiometer. The cast does not check the range, so other tools yield
            // undefined kinds.
            TResistorType rt = (TResistorType)((int)tt - (int)ToolType.firstResistorTool);

            return rt;
        }


        public override string ObjectTypeStr()
        {
            return "resistor";
        }


        public override char ObjectTypeChar()
        {
            return 'R';
        }


        // inherite doc from base
        public override TNormalizedOutlineStruct NormalizedOutlineInfo()
        {
            // staticOutlineInfo is indexed by resistor kind and must follow the enum order.
            return new TNormalizedOutlineStruct(
                OutlineStore.Resistor.staticOutlineInfo[(int)ResistorType]);
        }



// value stuff
//////////////

        // inherit doc from base
        public override void ScaledValueImage(out string _str, double _value)
        {
            string _s = "";
            ValueFormatter.MakeNumberAndUnitsString(ref _s,
                _value, TObjectValueType.resistanceValueType, 6);

            _str = string.Copy(_s);
        }


        // inherit doc from base
        public override void Output(ref Utilities.ctostream oStream)
        {
            OutputTBasicObject(ref oStream);
            // The kind is followed by three zeros that Input reads and discards. The number of
            // fields must match Input.
            oStream.Output((int)ResistorType);
            oStream.Output(0);
            oStream.Output(0);
            oStream.Output(0);
            oStream.OutputWithNoSpace(' ');

            OutputTBasicAnalogObject(ref oStream);

            oStream.OutputNewLine();

            OutputAdornmentsAndNodes(ref oStream);

            oStream.OutputNewLine();
        }


        public override void Input(ref Utilities.ctistream iStream)
        {
            // Read order mirrors Output: the base object, then the kind, then three ignored ints,
            // then the analog data.
            InputWithoutObjectType(ref iStream, TObjectTypeEnum.resistorObject);

            int intRead;

            iStream.Input(out intRead);
            // The value is not range-checked before it is used as an outline index below.
            ResistorType = (TResistorType)intRead;

            iStream.Input(out intRead);
            iStream.Input(out intRead);
            iStream.Input(out intRead);

            // The outline is rebuilt from the kind just read, so it always matches the resistor
            // kind.
            DeviceOutline =
                new TDeviceOutline(
                    OutlineStore.Resistor.staticOutlineInfo[(int)ResistorType].outline);

            InputBasicAnalogObject(ref iStream);
        }

    }
}
