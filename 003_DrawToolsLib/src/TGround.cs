/*
 * Models a ground symbol, chassis, earth or antenna, whose only own state is the ground type. The
 * type picks the outline from OutlineStore.Ground.staticOutlineInfo, and all drawing, naming and
 * value handling is left to the analog base class. Output writes the base fields, then the type,
 * then the analog fields, adornments and nodes, and Input reads them back to rebuild the outline.
 */
using Utilities;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System;

namespace DrawToolsLib
{
    public class TGround : TBasicAnalogObject
    {

        // *** Ground symbols
        // *** Define the ground type
        public enum TGroundType
        {
            /// <summary>
            /// The enum order must match groundTypeStr and the outline table, and ToolType order
            /// from firstGroundTool.
            /// </summary>
            chassis, earth, antenna
        }

        private TGroundType fGroundType;

        public TGround()
            : base(TObjectTypeEnum.groundObject, OutlineStore.Ground.normalizedGroundOutline0)
        {
            SetMembers(TGroundType.earth);
        }

        public TGround(TBasicObjectId _objId, Point _anchorPt, double _lineSize, Color _fg, Color _bg,
            double _scale, double _angle, TDeviceOutline _outline, string _name, int _id, double _value,
            TFontStoreReference _fntStoreRef, TGroundType _groundType, TBasicObjects _oldAdornments)
            : base(TObjectTypeEnum.groundObject, _objId, _anchorPt, _lineSize, _fg, _bg, _scale, _outline, _angle,
                TBasicAnalogObject.TUpdateOutline.enableUpdateOutline, _name, _id, _value, _fntStoreRef, _oldAdornments)
        {
            SetMembers(_groundType);
        }

        public TGround(TGround g)
            : base(g)
        {
            SetMembers(g.GroundType);
        }

        /// <summary>
        /// One label per ground type, in enum order, so (int)GroundType indexes it.
        /// </summary>
        public static readonly string[] groundTypeStr = new string[]
        {
            ".chassis ground", ".earth ground", ".antenna ground"
        };

        private void SetMembers(TGroundType _groundType)
        {
            GroundType = _groundType;
        }

        public override TBasicObject CopyOf()
        {
            return new TGround(this);
        }

        // *** Query or set ground type
        public TGroundType GroundType
        {
            get { return fGroundType; }
            set { fGroundType = value; }
        }

        public override string ObjectTypeStr()
        {
            return global::A.FD.B(3769);
        }

        public override char ObjectTypeChar()
        {
            return 'G';
        }

        /// <summary>
        /// Determine normalized outline info based on ground type
        /// </summary>
        public override TNormalizedOutlineStruct NormalizedOutlineInfo()
        {
            return new TNormalizedOutlineStruct(OutlineStore.Ground.staticOutlineInfo[(int)GroundType]);
        }

        /// <summary>
        /// Output a ground object
        /// </summary>
        public override void Output(ref ctostream oStream)
        {
            OutputTBasicObject(ref oStream);

            // *** Output ground type
            oStream.Output((int)GroundType);
            // The trailing space separates the type from the analog fields that follow.
            oStream.OutputWithNoSpace(' ');

            OutputTBasicAnalogObject(ref oStream);

            oStream.OutputNewLine();
            OutputAdornmentsAndNodes(ref oStream);
            oStream.OutputNewLine();
        }

        /// <summary>
        /// Input a ground object
        /// </summary>
        public override void Input(ref ctistream iStream)
        {
            InputWithoutObjectType(ref iStream, TObjectTypeEnum.groundObject);

            // *** Create device-specific outline and adornments
            int sType;
            iStream.Input(out sType);
            // The field is set directly rather than through the property; the outline on the next
            // line is built from the type just read.
            fGroundType = (TGroundType)sType;

            // The outline is rebuilt from the table for the type just read; it is not read from
            // the file.
            DeviceOutline = new TDeviceOutline((OutlineStore.Ground.staticOutlineInfo[(int)GroundType]).outline);

            InputBasicAnalogObject(ref iStream);
        }

        public static TGroundType Convert(ToolType tt)
        {
            TGroundType _dt;
            // Example: firstGroundTool + 2 maps to antenna.
            _dt = (TGroundType)((int)tt - (int)ToolType.firstGroundTool);
            return _dt;
        }
    }
}
