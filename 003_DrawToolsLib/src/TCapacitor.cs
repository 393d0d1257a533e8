/*
 * Models a capacitor symbol, fixed or variable, on top of the shared analog-device base. The
 * capacitor type picks the outline from a static table, both when the outline info is asked for
 * and when a file is read, and also picks the value formatting as capacitance. Output writes the
 * base fields, the type, three reserved zeros and the analog data, adornments and nodes; Input
 * reads the same header back, rebuilds the outline from the type and then reads the analog data.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using A;
using Utilities;

namespace DrawToolsLib
{
    //
    //                     TCapacitor
    //
    public class TCapacitor : TBasicAnalogObject
    {
        /// <summary>
        /// The numeric values index OutlineStore.Capacitor.staticOutlineInfo and are written to
        /// files, so the order here must stay in step with that table and with saved drawings.
        /// </summary>
        public enum TCapacitorType { capacitor = 0, capacitorVariable };
        /// <summary>
        /// Indexed in enum order: capacitor is entry 0 and capacitorVariable is entry 1.
        /// </summary>
        public static readonly string[] typeStr = { "Capacitor", "VariableCapacitor" };
        // fixed capacitance    : ( | | )
        // variable capacitance : ( | /| )
        //
        // Attributes
        //
        TCapacitorType m_capacitorType;
        //
        // Constructors
        public TCapacitor()
            : base(TObjectTypeEnum.capacitorObject,
                   OutlineStore.Capacitor.normalizedCapacitorOutline0)
        {
            // A default capacitor is the fixed type, matching normalizedCapacitorOutline0 passed
            // to the base.
            xInitPrivate(TCapacitorType.capacitor);
        }

        public TCapacitor(TBasicObjectId _objId, Point _anchorPt, double _lineSize, Color _fg, Color _bg, double _scale, double _angle, TDeviceOutline _outline, string _name, int _id, double _value, TFontStoreReference _fntStoreRef, TCapacitorType _capacitorType, TBasicObjects _oldAdornments)
            : base(TObjectTypeEnum.capacitorObject,
                   _objId, _anchorPt, _lineSize,
                   _fg, _bg, _scale, _outline, _angle,
                   TUpdateOutline.enableUpdateOutline,
                   _name, _id, _value, _fntStoreRef,
                   _oldAdornments)
        {
            // Outline updates are enabled here, unlike the custom symbol, which passes
            // disableUpdateOutline.
            xInitPrivate(_capacitorType);
        }

        // copy constructor
        public TCapacitor(TCapacitor c)
            : base(c)
        {
            xInitPrivate(c.CapacitorType);
        }
        void xInitPrivate(TCapacitorType capacitorType)
        {
            CapacitorType = capacitorType;
        }

        // Polymorphic copy
        public override TBasicObject CopyOf()
        {
            return (new TCapacitor(this));
        }
        //
        // Attribute Accessors
        //
        public TCapacitorType CapacitorType
        {
            get { return m_capacitorType; }
            set { m_capacitorType = value; }
        }

        // Methods Implementing Virtuals

        public override string ObjectTypeStr()
        {
            return ("Capacitor");
        }
        //
        // Identify object by char.
        public override char ObjectTypeChar()
        {
            return ('C');
        }
        //
        public override TNormalizedOutlineStruct NormalizedOutlineInfo()
        {
            // Casting the type to int picks the outline entry; a type value outside the table
            // throws IndexOutOfRangeException.
            return (new TNormalizedOutlineStruct(DrawToolsLib.OutlineStore.Capacitor.staticOutlineInfo[(int)CapacitorType]));
        }
        //
        // Convert a value into a display string.
        public override void ScaledValueImage(out string _str, double _value)
        {
            string tmpStr = "";
            // Formats the value with capacitance units, passing 6 to the formatter; the result is
            // copied into the out string.
            ValueFormatter.MakeNumberAndUnitsString(ref tmpStr, _value, TObjectValueType.capacitanceValueType, 6);
            _str = String.Copy(tmpStr);
        }
        //
        public override void Output(ref ctostream oStream)
        {
            OutputTBasicObject(ref oStream);
            // The type comes first, followed by three zero placeholders that Input reads as node,
            // adornment and text-adornment counts without using them.
            oStream.Output((int)CapacitorType);
            oStream.Output(0);
            oStream.Output(0);
            oStream.Output(0);
            oStream.OutputWithNoSpace(' ');
            OutputTBasicAnalogObject(ref oStream);
            oStream.OutputNewLine();
            OutputAdornmentsAndNodes(ref oStream);
            oStream.OutputNewLine();
        }
        //
        // Load info from an input stream
        public override void Input(ref ctistream iStream)
        {
            // Reads the base fields while skipping the object type tag, which the caller is
            // expected to have consumed already.
            InputWithoutObjectType(ref iStream,
                                              TObjectTypeEnum.capacitorObject);
            int nCapacitorType = 0;
            iStream.Input(ref nCapacitorType);
            CapacitorType = (TCapacitorType)nCapacitorType;
            int nNodeCount = 0;
            iStream.Input(ref nNodeCount);
            int nAdornmentCount = 0;
            iStream.Input(ref nAdornmentCount);
            int nTxtAdornmentCount = 0;
            iStream.Input(ref nTxtAdornmentCount);
            // The outline is rebuilt from the static table for the type just read, before
            // InputBasicAnalogObject reads the rest.
            DeviceOutline = new TDeviceOutline(OutlineStore.Capacitor.staticOutlineInfo[(int)CapacitorType].outline);
            InputBasicAnalogObject(ref iStream);
        }

        /// <summary>
        /// Maps a tool to a capacitor type by its offset from ToolType.Capacitor:
        /// ToolType.Capacitor gives 0 (capacitor) and the next tool value gives 1
        /// (capacitorVariable).
        /// </summary>
        public static TCapacitor.TCapacitorType Convert(ToolType tt)
        {
            TCapacitor.TCapacitorType ct = (TCapacitor.TCapacitorType)((int)tt - (int)ToolType.Capacitor);
            return ct;
        }
    }
}
