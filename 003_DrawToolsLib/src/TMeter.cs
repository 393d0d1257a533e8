/*
 * Represents a meter on the drawing that shows readings for one metered device, or for a pair of
 * terminals, as a bitmap with three text lines. Measured voltages and current arrive through Set,
 * which zeroes near-zero residues, and each stored value triggers a redraw. Draw captions the
 * bitmap with the metered device id and formats the two value lines through the static
 * MakeMeterStrings, chosen by MeterType. The meter has no resize handles, and Output and Input
 * persist only the meter type and metered device reference, not the measurements.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using Utilities;

namespace DrawToolsLib
{
    public class TMeter : TBasicObject
    {
        /// <summary>
        /// Values 0 to 13 index meterTypeStr and are the numbers Output writes; firstMeterType and
        /// lastMeterType alias the ends, so numberOfMeterTypes comes out as 14.
        /// </summary>
        public enum TMeterType : int
        {
            firstMeterType = 0,

            voltageAndCurrentMagnitudes = 0,
            voltageAndCurrentRMS,
            voltageMagnitudeAndPhaseInDegrees,
            voltageMagnitudeAndPhaseInRadians,
            voltageRealAndImaginaryPhasor,

            currentMagnitudeAndPhaseInDegrees,
            currentMagnitudeAndPhaseInRadians,
            currentRealAndImaginaryPhasor,

            impedanceMagnitudeAndPhaseInDegrees,
            impedanceMagnitudeAndPhaseInRadians,
            impedanceRealAndImaginaryPhasor,

            powerMagnitudeAndPhaseInDegrees,
            powerMagnitudeAndPhaseInRadians,
            powerRealAndImaginaryPhasor,

            lastMeterType = powerRealAndImaginaryPhasor,

            numberOfMeterTypes,
        }

        private TMeterType          meterType;
        /// <summary>
        /// terminalToTerminalObject here switches on the second id and the second voltage
        /// throughout the class; for other types only the first id and voltage are used.
        /// </summary>
        private TObjectTypeEnum     meteredDeviceType;
        /// <summary>
        /// An id of 0 means nothing is metered and yields an empty caption.
        /// </summary>
        private int                 meteredDeviceId_1;
        private int                 meteredDeviceId_2;
        private TComplex            measuredVoltage_1;
        private TComplex            measuredVoltage_2;
        private TComplex            measuredCurrent;

        /// <summary>
        /// Peak-to-RMS divisor: a 10 V peak reading shows as about 7.071 V RMS.
        /// </summary>
        private static readonly double squareRootOf2 = Math.Sqrt(2.0);

        public TMeter()
            : base(TObjectTypeEnum.meterObject, TBasicObjectId.AllocateObjectId())
        {
            // A fresh meter gets a newly allocated id, meters nothing (nil type, id 0) and holds
            // zero readings.
            Init(TMeterType.voltageAndCurrentMagnitudes, TObjectTypeEnum.nilObject, 0, 0, 0, 0, 0);
        }

        public TMeter(TBasicObjectId _objId, Point _anchorPt, TMeterType _type, 
            TObjectTypeEnum _meteredObjType, int _meteredObjId_1, int _meteredObjId_2,
            TComplex _v1, TComplex _v2, TComplex _current)
            : base(TObjectTypeEnum.meterObject, _objId)
        {
            Anchor = _anchorPt;
            Init(_type, _meteredObjType, _meteredObjId_1, _meteredObjId_2, _v1, _v2, _current);
        }

        public TMeter(TMeter r)
            : base(r)
        {
            Init(r.meterType, r.meteredDeviceType,
                r.meteredDeviceId_1, r.meteredDeviceId_2,
                r.measuredVoltage_1, r.measuredVoltage_2, r.measuredCurrent);
        }

        private void Init(TMeterType  _meterType, TObjectTypeEnum _meteredDeviceType,
            int _meteredDeviceId_1, int _meteredDeviceId_2,
            TComplex _measuredVoltage_1, TComplex _measuredVoltage_2, TComplex _measuredCurrent)
        {
            MeterType = _meterType;

            MeteredDeviceType = _meteredDeviceType;
            MeteredDeviceId_1 = _meteredDeviceId_1;
            MeteredDeviceId_2 = _meteredDeviceId_2;

            MeasuredVoltage_1 = _measuredVoltage_1;
            MeasuredVoltage_2 = _measuredVoltage_2;

            MeasuredCurrent = _measuredCurrent;
        }

        public override TBasicObject CopyOf()
        {
            // Both copy methods use the copy constructor, so a deep copy carries the same fields
            // as a plain copy.
            return new TMeter(this);
        }

        public override TBasicObject DeepDeepCopyOf()
        {
            return new TMeter(this);
        }

        public TMeterType MeterType
        {
            get { return meterType; }
            set { meterType = value; }
        }

        public TObjectTypeEnum MeteredDeviceType
        {
            get { return meteredDeviceType; }
            set { meteredDeviceType = value; }
        }
        public int MeteredDeviceId_1
        {
            get { return meteredDeviceId_1; }
            set { meteredDeviceId_1 = value; }
        }
        public int MeteredDeviceId_2
        {
            get { return meteredDeviceId_2; }
            set { meteredDeviceId_2 = value; }
        }
        public TComplex MeasuredVoltage_1
        {
            get { return measuredVoltage_1; }
            // Each measured-value setter redraws, so Set causes one redraw per value.
            set { measuredVoltage_1 = value; RefreshDrawing(); }
        }
        public TComplex MeasuredVoltage_2
        {
            get { return measuredVoltage_2; }
            set { measuredVoltage_2 = value; RefreshDrawing(); }
        }
        public TComplex MeasuredCurrent
        {
            get { return measuredCurrent; }
            set { measuredCurrent = value; RefreshDrawing(); }
        }
		
        static BitmapImage meterBitmapImage = null;

        /// <summary>
        /// Loaded from resources on first access and shared by every meter afterwards.
        /// </summary>
        public static BitmapImage MeterBitmapImage 
        { 
            get 
            {
                if (meterBitmapImage == null)
                {
                    meterBitmapImage = WindowsSupport.SetupBitmapImage(Properties.Resources.Meter);
                }
                return meterBitmapImage;
            }
        }

        public Rect MeterBitmapImageRect
        {
            get 
            {
                // Placed from Anchor, so the drawn bitmap and the text offsets in Draw follow the
                // meter's position.
                Rect rect = WindowsSupport.BitmapRect(MeterBitmapImage, Anchor);
                return rect;
            }
        }

        // MeterType string array

        public static readonly string[] meterTypeStr = { "Voltage, Volts and Amps Peak",            //0
                                                "Voltage, Volts and Amps RMS",             //1
                                                "Voltage Magnitude and Phase in Degrees",  //2
                                                "Voltage Magnitude and Phase in Radians",  //3
                                                "Voltage Real and Imaginary Phasor",       //4
                                                "Amps Magnitude and Phase in Degrees",     //5
                                                "Amps Magnitude and Phase in Radians",     //6
                                                "Amps Real and Imaginary Phasor",          //7
                                                "Impedance Magnitude and Phase in Degrees", //8
                                                "Impedance Magnitude and Phase in Radians", //9
                                                "Impedance Real and Imaginary Phasor",      //10
                                                "Power Magnitude and Phase in Degrees",    //11
                                                "Power Magnitude and Phase in Radians",    //12
                                                "Power Real and Imaginary Phasor" }; //13

        /// <summary>
        /// A Verdana face of height -10 and weight 700, turned into a WPF Typeface lazily by
        /// FontFace and shared by all meters.
        /// </summary>
        private static LOGFONT fontData = new LOGFONT(-10, 0, 0, 0, 700, 0, 0, 0, 0, 0, 0, 2, 34, "Verdana", FontStretches.Normal);

        private static Typeface fontFace = null;

        private static Typeface FontFace
        {
            get
            {
                if (fontFace == null)
                {
                    fontFace = fontData.MakeTypeface();
                }
                return fontFace;
            }
        }

        public override char ObjectTypeChar()
        {
            return 'M';
        }

        public override string ObjectTypeStr()
        {
            return "Meter";
        }

        public override Rect ValueOfBounds()
        {
            // Bounds are filled in from the bitmap when asked for while nil, then reused.
            if (BoundsIsNil) SetBoundsWithConstOverride(MeterBitmapImage);
            return Bounds;
        }

        public override int HandleCount
        {
            // No handles: with the empty MoveHandleTo, IsValidHandle returning false and GetHandle
            // returning nilPoint, the meter can be hit and selected but offers nothing to drag for
            // reshaping.
            get { return 0; }
        }

        public override void MoveHandleTo(Point point, int handleNumber)
        {
        }

        public override bool IsValidHandle(int handle)
        {
            return false;
        }

        public override TBasicObject.HitResultsStruct MakeHitTest(Point point)
        {
            if (Bounds.Contains(point))
            {
                // The object's Area is reported as the hit distance instead of a distance from the
                // point.
                double dist = this.Area;   // distance
                return TBasicObject.MakeHitObjectResults(this, dist);
            }
            return TBasicObject.MakeNoHitResults();
        }

        public override bool IntersectsWith(Rect rectangle)
        {
            RectangleGeometry rg = new RectangleGeometry(rectangle);

            RectangleGeometry r = new RectangleGeometry(Bounds);
            // The two rectangles are intersected as geometries; a non-empty result means the meter
            // overlaps the given rectangle.
            PathGeometry Outline = Geometry.Combine(
                                    rg, r,
                                    GeometryCombineMode.Intersect, null);

            return !Outline.IsEmpty();
        }

        public override Point GetHandle(int handleNumber)
        {
            return geom.nilPoint;
        }

        public override bool Contains(Point point)
        {
            // A plain rectangle test on Bounds, the same test MakeHitTest uses.
            return Bounds.Contains(point);
        }

        public override Cursor GetHandleCursor(HitResultsStruct hrs)
        {
            // Only a hit on the body gets the over-object cursor; every other result falls back to
            // the default.
            switch (hrs.hitResult)
            {
                case HitTestEnum.HitOnObject:
                    return Definitions.OverObjectCursor;
            }
            return Definitions.defaultCursor;
        }

        public override bool IsScalable()
        {
            return false;
        }

        public override void Draw(DrawingContext dc)
        {
            BitmapImage bi = MeterBitmapImage;
            Rect rect = MeterBitmapImageRect;
            dc.DrawImage(bi, rect);

            // Offsets from the bitmap's top-left: the caption starts at (6, 5) and the two value
            // lines at (9.5, 23) and (9.5, 40).
            Point p1 = new Point((rect.X + 11) - 5, rect.Y + 5 - 0);
            Point p2 = new Point((rect.X + 11) - 1.5, rect.Y + 27 - 4);
            Point p3 = new Point((rect.X + 11) - 1.5, rect.Y + 48 - 8);

            string s1 = "";
            string s2 = "";
            string s3 = "";

            // Line one is the metered device id with its type character; lines two and three are
            // the formatted readings, which stay empty for a meter type with no formatting case.
            s1 = MakeMeteredDeviceIdString(true);
            MakeMeterStrings(ref s2, ref s3);

            // Invariant culture keeps the drawn text independent of regional settings; the caption
            // and the values use separate brushes.
            FormattedText ft1 = new FormattedText(s1,
                System.Globalization.CultureInfo.InvariantCulture,
                FlowDirection.LeftToRight, FontFace, 10, Definitions.defaultMeterCaptionBrush);
            FormattedText ft2 = new FormattedText(s2,
                System.Globalization.CultureInfo.InvariantCulture,
                FlowDirection.LeftToRight, FontFace, 10, Definitions.defaultMeterValueBrush);
            FormattedText ft3 = new FormattedText(s3,
                System.Globalization.CultureInfo.InvariantCulture,
                FlowDirection.LeftToRight, FontFace, 10, Definitions.defaultMeterValueBrush);

            dc.DrawText(ft1, p1);
            dc.DrawText(ft2, p2);
            dc.DrawText(ft3, p3);

            // Selection is shown with corner markers only.
            if (IsSelected) DrawBoundsSelector(TDrawBoundsType.cornersOnly, dc);
        }

        // I/O

        public override void Output(ref ctostream oStream)
        {
            OutputTBasicObject(ref oStream);
            oStream.Output((int)MeterType);
            // Field order is meter type, metered device type with its type string, the first id,
            // and the second id only for terminal-to-terminal meters; Input reads the same order,
            // and measurements are not saved.
            Definitions.OutputTypeAndTypeString(MeteredDeviceType, ref oStream);
            oStream.Output(MeteredDeviceId_1);
            if (MeteredDeviceType == TObjectTypeEnum.terminalToTerminalObject) oStream.Output(MeteredDeviceId_2);
            oStream.OutputWithNoSpace(' ');
            oStream.OutputNewLine();
        }

        public override void Input(ref ctistream iStream)
        {
            InputWithoutObjectType(ref iStream, TObjectTypeEnum.meterObject);
            int mt = 0;
            iStream.Input(ref mt);
            TObjectTypeEnum meteredType;
            Definitions.InputTypeAndTypeString(out meteredType, ref iStream);
            int mdid1 = 0;
            iStream.Input(ref mdid1);
            MeterType = (TMeterType)mt;
            // MeteredDeviceType is set before the check below because it decides whether a second
            // id follows in the stream.
            MeteredDeviceType = meteredType;
            MeteredDeviceId_1 = mdid1;
            // For other device types MeteredDeviceId_2 keeps its previous value.
            int mdid2 = 0;
            if (MeteredDeviceType == TObjectTypeEnum.terminalToTerminalObject)
            {
                iStream.Input(ref mdid2);
                MeteredDeviceId_2 = mdid2;
            }

            ResetBounds();
        }

        // virtual override 

        public override void InvokeUpdateDialog(DrawingCanvas dc, ref TBasicObject newObj)
        {
            TBasicObject input = this;
            TBasicObject output = null;
            // The edit dialog is looked up in a shared delegate table by its enum index; it
            // receives this meter and hands back the object placed in newObj.
            Dialogs.DialogDelegateArray[(int)Dialogs.TDialogEnum.EditMeter](input, ref output);
            newObj = output;
        }

        // public access methods

        public string MakeMeteredDeviceIdString(bool outputObjectTypeChar)
        {
            string s = "";
            // Example: with type character c, id 12 and second id 7, a terminal-to-terminal meter
            // gives c12-c7, or 12-7 when outputObjectTypeChar is false; an id of 0 gives an empty
            // string.
            string str = outputObjectTypeChar ? globals.ObjectTypeChar(MeteredDeviceType).ToString() : "";
            if (MeteredDeviceId_1 != 0)
            {
                s = str + MeteredDeviceId_1;
                if (MeteredDeviceType == TObjectTypeEnum.terminalToTerminalObject)
                {
                    s = s + "-" + str + MeteredDeviceId_2;
                }
            }
            return s;
        }

        static void AdjustForSmallResidues(ref TComplex value)
        {
            // Any value of magnitude 1e-12 or less becomes exactly zero, so a reading such as
            // 3e-15 is shown as 0 rather than as a tiny value.
            double av = value.Abs;  // the magnitude
            if (av <= 1e-12) value = 0;
        }

        public void Set(TComplex voltage_1, TComplex voltage_2, TComplex current)
        {
            TComplex v1 = new TComplex(voltage_1);
            TComplex v2 = new TComplex(voltage_2);
            TComplex i = new TComplex(current);

            AdjustForSmallResidues(ref v1);
            AdjustForSmallResidues(ref v2);
            AdjustForSmallResidues(ref i);

            MeasuredVoltage_1 = v1;
            MeasuredVoltage_2 = v2;
            MeasuredCurrent = i;
        }

        // internal functions

        public static void MakeMeterStrings(TMeterType _meterType, 
            TObjectTypeEnum _meteredDeviceType,
            TComplex _measuredVoltage_1, TComplex _measuredVoltage_2, TComplex _measuredCurrent,
            ref string s1, ref string s2)
        {
            // Static so the same formatting serves Draw, through the instance overload, and any
            // caller holding only raw values; s1 and s2 receive the first and second display
            // lines.
            double magnitude1;
            double magnitude2;
            TComplex volts, impedance, power;

            volts = _measuredVoltage_1;
            // For terminal-to-terminal meters the reading is the difference between the two
            // points, so 5 V and 2 V give 3 V; otherwise the first voltage is used alone.
            if (_meteredDeviceType == TObjectTypeEnum.terminalToTerminalObject)
                volts -= _measuredVoltage_2;

            switch (_meterType)
            {
                case TMeterType.voltageAndCurrentMagnitudes:
                case TMeterType.voltageAndCurrentRMS:
                    magnitude1 = volts.Abs;
                    magnitude2 = _measuredCurrent.Abs;

                    // RMS divides both peak magnitudes by the square root of 2 and then appends
                    // the RMS suffix to both strings; both values pass 4 to the formatter.
                    if (_meterType == TMeterType.voltageAndCurrentRMS)
                    {
                        magnitude1 /= squareRootOf2;
                        magnitude2 /= squareRootOf2;
                    }

                    ValueFormatter.MakeNumberAndUnitsString(ref s1, magnitude1, TObjectValueType.voltageValueType, 4);
                    ValueFormatter.MakeNumberAndUnitsString(ref s2, magnitude2, TObjectValueType.currentValueType, 4);

                    if (_meterType == TMeterType.voltageAndCurrentRMS)
                    {
                        s1 += globals.sRmsSuffix;
                        s2 += globals.sRmsSuffix;
                    }

                    break;

                case TMeterType.voltageMagnitudeAndPhaseInDegrees:
                case TMeterType.voltageMagnitudeAndPhaseInRadians:
                case TMeterType.voltageRealAndImaginaryPhasor:

                    switch (_meterType)
                    {
                        case TMeterType.voltageMagnitudeAndPhaseInDegrees:
                            ValueFormatter.MakeComplexPhasorMagPhaseString(ref s1, ref s2,
                                volts, TObjectValueType.voltageValueType, TComplex.TAngleType.angleInDegrees);
                            break;

                        case TMeterType.voltageMagnitudeAndPhaseInRadians:
                            ValueFormatter.MakeComplexPhasorMagPhaseString(ref s1, ref s2,
                                volts, TObjectValueType.voltageValueType, TComplex.TAngleType.angleInRadians);
                            break;

                        case TMeterType.voltageRealAndImaginaryPhasor:
                            ValueFormatter.MakeComplexPhasorRealImString(ref s1, ref s2, volts, globals.ConvertIndicator);
                            break;

                        default:
                            break;
                    }
                    break;
 
                case TMeterType.currentMagnitudeAndPhaseInDegrees:
                    ValueFormatter.MakeComplexPhasorMagPhaseString(ref s1, ref s2, 
                        _measuredCurrent, TObjectValueType.currentValueType, TComplex.TAngleType.angleInDegrees);
                    break;

                case TMeterType.currentMagnitudeAndPhaseInRadians:
                    ValueFormatter.MakeComplexPhasorMagPhaseString(ref s1, ref s2, 
                        _measuredCurrent, TObjectValueType.currentValueType, TComplex.TAngleType.angleInRadians);
                    break;

                case TMeterType.currentRealAndImaginaryPhasor:
                    // Current readings ignore terminal-to-terminal mode; only the voltage cases
                    // use the difference.
                    ValueFormatter.MakeComplexPhasorRealImString(ref s1, ref s2, 
                        _measuredCurrent, globals.JIndicator);
                    break;



                case TMeterType.impedanceMagnitudeAndPhaseInDegrees:
                case TMeterType.impedanceMagnitudeAndPhaseInRadians:
                case TMeterType.impedanceRealAndImaginaryPhasor:
                    // Impedance divides the first voltage alone, not the terminal difference, by
                    // the current through SafeDivision.
                    impedance = TComplex.SafeDivision(_measuredVoltage_1, _measuredCurrent); // Z = V/I
                    switch (_meterType)
                    {
                        case TMeterType.impedanceMagnitudeAndPhaseInDegrees:
                            ValueFormatter.MakeComplexPhasorMagPhaseString(ref s1, ref s2,
                                impedance, TObjectValueType.resistanceValueType, TComplex.TAngleType.angleInDegrees);
                            break;

                        case TMeterType.impedanceMagnitudeAndPhaseInRadians:
                            ValueFormatter.MakeComplexPhasorMagPhaseString(ref s1, ref s2,
                                impedance, TObjectValueType.resistanceValueType, TComplex.TAngleType.angleInRadians);
                            break;

                        case TMeterType.impedanceRealAndImaginaryPhasor:
                            ValueFormatter.MakeComplexPhasorRealImString(ref s1, ref s2,
                                impedance, globals.JIndicator);
                            break;

                        default:
                            break;
                    }
                    break;

                case TMeterType.powerMagnitudeAndPhaseInDegrees:
                case TMeterType.powerMagnitudeAndPhaseInRadians:
                case TMeterType.powerRealAndImaginaryPhasor:
                    // Complex power multiplies the voltage by the current's conjugate: V = 10 and
                    // I = 2+1j give 10 times (2-1j), that is 20-10j.
                    TComplex cC = new TComplex(_measuredCurrent.re, -_measuredCurrent.im);
                    power = _measuredVoltage_1 * cC; // P = V*I*   Power = Vrms*Iconjugate
                    switch (_meterType)
                    {
                        case TMeterType.powerMagnitudeAndPhaseInDegrees:
                            ValueFormatter.MakeComplexPhasorMagPhaseString(ref s1, ref s2,
                            power, TObjectValueType.powerValueType, TComplex.TAngleType.angleInDegrees);
                            break;

                        case TMeterType.powerMagnitudeAndPhaseInRadians:
                            ValueFormatter.MakeComplexPhasorMagPhaseString(ref s1, ref s2,
                            power, TObjectValueType.powerValueType, TComplex.TAngleType.angleInRadians);
                            break;

                        case TMeterType.powerRealAndImaginaryPhasor:
                            ValueFormatter.MakeComplexPhasorRealImString(ref s1, ref s2,
                                power, globals.PowerIndicator);
                            break;

                        default: 
                            break;
                    }
                    break;

                // Unlisted meter types leave s1 and s2 as the caller passed them.
                default: break;
            }
        }

        private void MakeMeterStrings(ref string s1, ref string s2)
        {
            MakeMeterStrings(MeterType, MeteredDeviceType, MeasuredVoltage_1, MeasuredVoltage_2, MeasuredCurrent, ref s1, ref s2);
        }

        public static TMeterType Convert(ToolType tt)
        {
            // Meter tools map onto meter types by their distance from ToolType.firstMeterTool, so
            // that tool gives voltageAndCurrentMagnitudes and the next ones follow meterTypeStr
            // order.
            return (TMeterType)((int)tt - (int)ToolType.firstMeterTool);
        }

    } // end class TMeter
} // end of namespace DrawToolsLib
