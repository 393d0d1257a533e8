/*
 * Draws a fixed-size slider that drives one numeric property of another circuit device, chosen by
 * device type, device id and value type. Slider positions run from 1 to 100, and
 * CalculateAndSetCurrentValue maps them linearly onto MinValue..MaxValue. DetermineChangeType
 * turns a click, in bounds-relative pixels, into a step or page change and a proposed position,
 * and MoveCurrentSliderPos clamps positions to the valid range. SetTargetDeviceValue and
 * GetTargetDeviceValue write the value to the target or read it back, sending source phase and
 * frequency to their own properties. The bitmaps and the value typeface are loaded once and shared
 * by all sliders.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Media.TextFormatting;
using Utilities;
using DrawToolsLib.Properties;

namespace DrawToolsLib
{
    public class TValueSlider : TBasicAnalogObject
    {
        /// <summary>
        /// Together with _targetDeviceId and _targetValueType, names the device and the quantity
        /// the slider controls; IsTargetObject matches on the type and the id.
        /// </summary>
        TObjectTypeEnum _targetDeviceType;
        int _targetDeviceId;
        TObjectValueType _targetValueType;
        /// <summary>
        /// Expected to stay within 1..100, but only MoveCurrentSliderPos enforces that; the
        /// CurrentSliderPos setter stores any value, and the thumb is placed from it as stored.
        /// </summary>
        int _currentSliderPos;
        double _minValue;
        double _maxValue;
        /// <summary>
        /// _hasSavedValue and _savedValue are carried by the copy constructor but are not part of
        /// what Output writes or Input reads.
        /// </summary>
        bool _hasSavedValue;
        double _savedValue;
        double _currentValue;

        /// <summary>
        /// Pixel offsets inside the slider's bounds: the min arrow box, the max arrow box and the
        /// thumb track between them, all on the row that starts at y 37.
        /// </summary>
        private enum TSliderOutline
        {
            xOrgOutline = 7,
            yOrgOutline = 37,
            xOrgThumb = 18,
            yOrgThumb = 49,
            wOutline = 11,
            hOutline = 12,
            xMaxOutline = 55,
            yMaxOutline = 37,
            xMaxThumb = 65,
            yMaxThumb = 49,
            wMaxOutline = 10,
            hMaxOutline = 12,
            yOutline = 37
        }
        /// <summary>
        /// Position steps indexed by TThumbChangeType: noChange 0, lineDown -1, pageDown -10,
        /// pageUp +10, lineUp +1.
        /// </summary>
        private static readonly int[] horzDeltas = { 0, -1, -10, 10, 1 };


        /// <summary>
        /// Valid positions are 1..100; sliderRange is the divisor used when a position is turned
        /// into a value.
        /// </summary>
        public enum TSliderRange
        {
            minSliderPos = 1,
            maxSliderPos = 100,
            lineDeltaPos = 1,
            pageDeltaPos = 10,
            sliderRange = 100
        }

        /// <summary>
        /// Order must match targetDeviceTypeAndValueStr, which is indexed by these values;
        /// numberOfTargetTypes is 12, the count of real entries.
        /// </summary>
        public enum TTargetDeviceTypeAndValue
        {
            batteryVoltage,
            resistorResistance,
            inductorInductance,
            capacitorCapacitance,
            sourceVoltageAC,
            sourceCurrentAC,
            sourcePhaseAC,
            sourceFrequencyAC,
            sourceGainVCVS,
            sourceGainCCVS,
            sourceGainVCCS,
            sourceGainCCCS,
            firstTargetType = batteryVoltage,
            lastTargetType = sourceGainCCCS,
            numberOfTargetTypes = 12
        }
        /// <summary>
        /// Each entry is a device name and a quantity, separated by a comma.
        /// </summary>
        public static readonly string[] targetDeviceTypeAndValueStr = {
                "Battery,Voltage",
                "Resistor,Resistance",
                "Inductor,Inductance",
                "Capacitor,Capacitance",
            
                "AC Source,Voltage",
                "AC Source,Current",
                "AC Source,Phase",
                "AC Source,Frequency",
                
                "VCVS,Voltage Gain",
                "CCVS,Voltage Gain",
                "VCCS,Current Gain",
                "CCCS,Current Gain",
        };


        /// <summary>
        /// Loaded on first access and then shared by every slider instance.
        /// </summary>
        static BitmapImage vsBitmap = null;
        static BitmapImage thumbBitmap = null;
        /// <summary>
        /// The min arrow covers x 7..18 and the max arrow x 55..65, both at y 37..49, in
        /// bounds-relative pixels.
        /// </summary>
        static readonly Rect minValueOutlineRect = new Rect((double)TSliderOutline.xOrgOutline, (double)TSliderOutline.yOrgOutline, (double)TSliderOutline.wOutline, (double)TSliderOutline.hOutline);
        static readonly Rect maxValueOutlineRect = new Rect((double)TSliderOutline.xMaxOutline, (double)TSliderOutline.yMaxOutline, (double)TSliderOutline.wMaxOutline, (double)TSliderOutline.hMaxOutline);

        /// <summary>
        /// This font spec becomes a Typeface only when vsValueTypeface is first read.
        /// </summary>
        static readonly LOGFONT vsValueFontLogRect = new LOGFONT(-12, 0, 0, 0, 700, 0, 0, 0, 0, 0, 0, 2, 34, "Times New Roman", FontStretches.Normal);
        static Typeface vsValueFontTypeface = null;

        public TValueSlider()
            : base(TObjectTypeEnum.valueSliderObject,
                OutlineStore.ValueSlider.normalizedValueSliderOutline)
        {
            // Defaults: a resistor target, device id 0, position 1, a zero range and value, and no
            // saved value.
            SetTValueSlider(TObjectTypeEnum.resistorObject, 0, TObjectValueType.resistanceValueType, 1, 0.0, 0.0, 0.0, false, 0.0);
        }
        public TValueSlider(TBasicObjectId _objId, Point _anchorPt, TFontStoreReference _fntStoreRef,
            TObjectTypeEnum _targetDeviceType, int _targetDeviceId, TObjectValueType _targetValueType,
            int _currentSliderPos, double _minValue, double _maxValue, double _currentValue,
            bool _hasSavedValue, double _savedValue,
            TBasicObjects _oldAdornments)
            : base(TObjectTypeEnum.valueSliderObject, _objId, _anchorPt,
            1.0, Definitions.defaultForegroundColor, Definitions.defaultBackgroundColor, 1.0,
            OutlineStore.ValueSlider.normalizedValueSliderOutline, 0.0, TBasicAnalogObject.TUpdateOutline.disableUpdateOutline,
            "", 0, 0.0,
            _fntStoreRef, _oldAdornments)
        {
            SetTValueSlider(_targetDeviceType, _targetDeviceId, _targetValueType,
                _currentSliderPos, _minValue, _maxValue, _currentValue, _hasSavedValue, _savedValue);
        }

        private TValueSlider(TValueSlider vs)
            : base((TBasicAnalogObject)vs)
        {
            SetTValueSlider(vs.TargetDeviceType, vs.TargetDeviceId, vs.TargetValueType, vs.CurrentSliderPos,
                vs.MinValue, vs.MaxValue,
                vs.CurrentValue, vs.HasSavedValue, vs.SavedValue);
        }
        private void SetTValueSlider(TObjectTypeEnum targetDeviceType, int targetDeviceId, TObjectValueType targetValueType,
            int currentSliderPos, double minValue, double maxValue, double currentValue,
            bool hasSavedValue, double savedValue)
        {
            TargetDeviceType = targetDeviceType;
            TargetDeviceId = targetDeviceId;
            TargetValueType = targetValueType;
            CurrentSliderPos = currentSliderPos;
            MinValue = minValue;
            MaxValue = maxValue;
            CurrentValue = currentValue;
            SavedValue = savedValue;
            // This must come after SavedValue, because that setter forces the flag to true.
            HasSavedValue = hasSavedValue;
        }

        //TObject virtuals
        public override TBasicObject CopyOf()
        {
            return new TValueSlider(this);
        }

        public TObjectTypeEnum TargetDeviceType
        {
            get { return this._targetDeviceType; }
            set { this._targetDeviceType = value; }
        }
        public int TargetDeviceId
        {
            get { return this._targetDeviceId; }
            set { this._targetDeviceId = value; }
        }
        public TObjectValueType TargetValueType
        {
            get { return this._targetValueType; }
            set { this._targetValueType = value; }
        }
        public int CurrentSliderPos
        {
            get { return this._currentSliderPos; }
            set { this._currentSliderPos = value; }
        }
        public double MinValue
        {
            get { return this._minValue; }
            set { this._minValue = value; }
        }
        public double MaxValue
        {
            get { return this._maxValue; }
            set { this._maxValue = value; }
        }
        public bool HasSavedValue
        {
            get { return this._hasSavedValue; }
            set { this._hasSavedValue = value; }
        }
        public double SavedValue
        {
            get { return _savedValue; }
            // Assigning SavedValue always sets HasSavedValue as well, so SetTValueSlider must
            // assign the flag after the value or a false flag would be overwritten.
            set { this.HasSavedValue = true; this._savedValue = value; }
        }
        public double CurrentValue
        {
            get { return this._currentValue; }
            set { this._currentValue = value; }
        }

        public static BitmapImage ValueSliderBitmap
        {
            get
            {
                if (vsBitmap == null)
                {
                    vsBitmap = WindowsSupport.SetupBitmapImage(Resources.ValueSlider);
                }
                return vsBitmap;
            }
        }

        /// <summary>
        /// Positions the slider bitmap from Anchor, not from Bounds.
        /// </summary>
        public Rect ValueSliderBitmapRect
        {
            get
            {
                Rect rect = WindowsSupport.BitmapRect(TValueSlider.ValueSliderBitmap, Anchor);
                return rect;
            }
        }

        public static BitmapImage SliderThumbBitmap
        {
            get
            {
                if (thumbBitmap == null)
                {
                    thumbBitmap = WindowsSupport.SetupBitmapImage(Resources.SliderThumb);
                }
                return thumbBitmap;
            }
        }
        /// <summary>
        /// Places the thumb bitmap from the centre of ThumbBounds, so the drawn thumb follows the
        /// current position.
        /// </summary>
        public Rect SliderThumbBitmapRect
        {
            get
            {
                Rect nThumbBnds = ThumbBounds;
                Point thumbCentre = geom.CentreOf(nThumbBnds);
                Rect sliderBmpRect = WindowsSupport.BitmapRect(TValueSlider.SliderThumbBitmap, thumbCentre);
                return sliderBmpRect;
            }
        }

        public Rect SliderBounds
        {
            get
            {
                // Example: bounds at (100,200) give a rect from (107,237) to (165,249), 58 by 12.
                Rect vob = ValueOfBounds();
                double left = vob.Left + (double)TSliderOutline.xOrgOutline;
                double top = vob.Top + (double)TSliderOutline.yOrgOutline;
                // Right and bottom are the far ends of the max arrow, from the same origin.
                double right = vob.Left + (double)TSliderOutline.xMaxThumb;
                double bottom = vob.Top + (double)TSliderOutline.yMaxThumb;
                Rect retRect = new Rect(left, top, right - left, bottom - top);
                return retRect;
            }
        }
        public Rect NormalizedThumbBounds
        {
            get
            {
                double thumbLength = (double)SliderThumbBitmap.Width;
                double thumbStart = (double)TSliderOutline.xOrgThumb;
                const double thumbEnd = (double)TSliderOutline.xMaxOutline;
                const double thumbTop = (double)TSliderOutline.yOutline;

                // Linear map from position to the thumb's left edge: position 1 puts it at x 18,
                // and position 100 puts the thumb's right edge at x 55, where the max arrow
                // starts. Each position step is (55 - thumb width - 18) / 99.
                double range = ((thumbEnd - thumbLength - thumbStart) / ((double)TSliderRange.maxSliderPos - (double)TSliderRange.minSliderPos));
                double interceptValue = (thumbStart - range * (double)TSliderRange.minSliderPos);
                double thumbLeft = (range * _currentSliderPos) + (double)interceptValue;

                // The top sits on the track row at y 37; the size comes from the thumb bitmap.
                Rect retRect = new Rect(thumbLeft, thumbTop, SliderThumbBitmap.Width, TValueSlider.SliderThumbBitmap.Height);
                return retRect;
            }
        }

        public Rect ThumbBounds
        {
            get
            {
                Rect vob = ValueOfBounds();
                Rect retRect = NormalizedThumbBounds;
                // Moves the bounds-relative thumb rect into canvas coordinates.
                retRect.Offset(vob.Left, vob.Top);
                return retRect;
            }
        }

        static Typeface vsValueTypeface
        {
            get
            {
                if (vsValueFontTypeface == null)
                {
                    vsValueFontTypeface = vsValueFontLogRect.MakeTypeface();
                }
                return vsValueFontTypeface;
            }
        }

        public override string ObjectTypeStr()
        {
            return "TValueSlider";
        }
        public override char ObjectTypeChar()
        {
            return 'S';
        }
        public override bool IsScalable()
        {
            return false;
        }

        public override TNormalizedOutlineStruct NormalizedOutlineInfo()
        {
            return new TNormalizedOutlineStruct(OutlineStore.ValueSlider.staticOutlineInfo[0]);
        }
        public override Rect ValueOfBounds()
        {
            // Bounds come from the slider bitmap the first time and are cached after that.
            if (BoundsIsNil)
                SetBoundsWithConstOverride(TValueSlider.ValueSliderBitmap);
            return Bounds;
        }

        public override HitResultsStruct MakeHitTest(Point point)
        {
            // Tests the stored Bounds directly; anywhere inside counts as an object hit weighted
            // by Area.
            if (Bounds.Contains(point))
            {
                double area = Area;
                return TBasicObject.MakeHitObjectResults(this, area);
            }

            else
                return MakeNoHitResults();
        }

        public string MakeTargetDeviceIdString(bool outputObjectTypeChar)
        { //e.g. V4, where V is the object type char and 4 is the device id.
            string retStr = "";
            string charStr = outputObjectTypeChar ? globals.ObjectTypeChar(TargetDeviceType).ToString() : "";
            // Device id 0 gives an empty caption even when the type char is requested.
            if (TargetDeviceId != 0)
            {
                retStr = charStr + TargetDeviceId;
            }
            return retStr;
        }

        public override void Draw(DrawingContext dc)
        {
            //Draw slider bitmap
            BitmapImage vsBmp = ValueSliderBitmap;
            Rect vsBmpRect = ValueSliderBitmapRect;
            dc.DrawImage(vsBmp, vsBmpRect);

            // Caption and value text sit at fixed offsets inside the bitmap, with the value 17
            // pixels below the caption.
            Point captionPt = new Point(vsBmpRect.X + 9, vsBmpRect.Y + 4);
            Point valuePt = new Point(vsBmpRect.X + 9, vsBmpRect.Y + 21);

            string captionStr = ""; string valueStr = "";
            captionStr = MakeTargetDeviceIdString(true);
            OutputValue(ref valueStr);


            FormattedText TargetDeviceIdFmtTxt = new FormattedText(captionStr, System.Globalization.CultureInfo.InvariantCulture, FlowDirection.LeftToRight, vsValueTypeface, 12.0, Definitions.defaultValueSliderCaptionBrush);
            FormattedText valueFmtTxt = new FormattedText(valueStr, System.Globalization.CultureInfo.InvariantCulture, FlowDirection.LeftToRight, vsValueTypeface, 12.0, Definitions.defaultValueSliderValueBrush);
            dc.DrawText(TargetDeviceIdFmtTxt, captionPt);
            dc.DrawText(valueFmtTxt, valuePt);

            // The thumb is drawn after the bitmap and text, so it lies on top of them.
            BitmapImage thumbBmp = SliderThumbBitmap;
            Rect thumbRect = SliderThumbBitmapRect;
            dc.DrawImage(thumbBmp, thumbRect);

            // A selected slider shows only corner markers.
            if (IsSelected)
            {
                bool b = DrawBoundsSelector(TDrawBoundsType.cornersOnly, dc);
            }
        }

        public override void Output(ref ctostream oStream)
        {
            // Field order must match Input: base fields, then target type with its type string,
            // id, value type, position, min, max and current value.
            OutputTBasicObject(ref oStream);

            Definitions.OutputTypeAndTypeString(TargetDeviceType, ref oStream);
            oStream.Output(TargetDeviceId);
            oStream.Output((int)TargetValueType);
            oStream.Output(CurrentSliderPos);
            oStream.Output(MinValue);
            oStream.Output(MaxValue);
            oStream.Output(CurrentValue);
            oStream.OutputNewLine();
        }
        public override void Input(ref ctistream iStream)
        {
            TObjectTypeEnum targetDeviceType; int targetDeviceId = 0, currentSliderPos = 0;
            InputWithoutObjectType(ref iStream, TObjectTypeEnum.valueSliderObject);
            Definitions.InputTypeAndTypeString(out targetDeviceType, ref iStream);
            iStream.Input(ref targetDeviceId);
            int targetValueType = 0;    //Needed for file version backward compatibility.
            // Files before version 202 have no value-type field, so the value type is worked out
            // from the device type instead of read.
            if (globals.currentInputFileVersion < 202)
            {
                targetValueType = (int)Definitions.MapObjectTypeToValueType(targetDeviceType);  //From old file version.
            }
            else
            {
                iStream.Input(ref targetValueType);    //From version 2.02 and up.
            }
            iStream.Input(ref currentSliderPos);
            double minValue = 0.0;
            iStream.Input(ref minValue);
            double maxValue = 0.0;
            iStream.Input(ref maxValue);
            double currentValue = 0.0;
            iStream.Input(ref currentValue);

            // Fields are assigned only after the whole record is read, and the drawing is
            // refreshed after that.
            TargetDeviceType = targetDeviceType;
            TargetDeviceId = targetDeviceId;
            TargetValueType = (TObjectValueType)targetValueType;
            CurrentSliderPos = currentSliderPos;
            MinValue = minValue;
            MaxValue = maxValue;
            CurrentValue = currentValue;
            RefreshDrawing();
        }

        public override void InvokeUpdateDialog(DrawingCanvas dc, ref TBasicObject newObj)
        {
            TBasicObject ovsRes = null;
            // Looks up the edit dialog by its enum index; whatever the dialog puts in ovsRes, null
            // included, becomes newObj.
            Dialogs.DialogDelegateArray[(int)Dialogs.TDialogEnum.EditValueSlider](this, ref ovsRes);
            newObj = ovsRes;
        }

        void UpdateAdornments()
        {
            Point offset = new Point();
            // Moves every adornment 30 pixels left and 45 down.
            offset = new Point(-30, 45);
            Adornments.AddDelta(offset.X, offset.Y);
        }

        /// <summary>
        /// Sources choose by value type, and an unknown value type falls back to AC voltage.
        /// Battery, capacitor and inductor map directly, and every other device type becomes
        /// resistorResistance.
        /// </summary>
        public static TTargetDeviceTypeAndValue Map(TObjectTypeEnum deviceType, TObjectValueType valueType)
        {
            TTargetDeviceTypeAndValue retVal;
            switch (deviceType)
            {
                case TObjectTypeEnum.sourceObject:
                    switch (valueType)
                    {
                        case TObjectValueType.voltageValueType:
                            retVal = TTargetDeviceTypeAndValue.sourceVoltageAC;
                            break;
                        case TObjectValueType.currentValueType:
                            retVal = TTargetDeviceTypeAndValue.sourceCurrentAC;
                            break;
                        case TObjectValueType.phaseValueType:
                            retVal = TTargetDeviceTypeAndValue.sourcePhaseAC;
                            break;
                        case TObjectValueType.frequencyValueType:
                            retVal = TTargetDeviceTypeAndValue.sourceFrequencyAC;
                            break;
                        default:
                            retVal = TTargetDeviceTypeAndValue.sourceVoltageAC;
                            break;
                    }
                    break;
                case TObjectTypeEnum.batteryObject:
                    retVal = TTargetDeviceTypeAndValue.batteryVoltage;
                    break;
                case TObjectTypeEnum.capacitorObject:
                    retVal = TTargetDeviceTypeAndValue.capacitorCapacitance;
                    break;
                case TObjectTypeEnum.inductorObject:
                    retVal = TTargetDeviceTypeAndValue.inductorInductance;
                    break;
                default:
                    retVal = TTargetDeviceTypeAndValue.resistorResistance;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Reverses the first Map for the non-gain entries; all four gain entries map to a source
        /// with resistanceValueType. Example: capacitorCapacitance gives capacitorObject and
        /// capacitanceValueType.
        /// </summary>
        public static void Map(TTargetDeviceTypeAndValue deviceTypeAndValue,
            out TObjectTypeEnum deviceType, out TObjectValueType valueType)
        {
            switch (deviceTypeAndValue)
            {
                case TTargetDeviceTypeAndValue.batteryVoltage:
                    deviceType = TObjectTypeEnum.batteryObject;
                    valueType = TObjectValueType.voltageValueType;
                    break;
                case TTargetDeviceTypeAndValue.resistorResistance:
                    deviceType = TObjectTypeEnum.resistorObject;
                    valueType = TObjectValueType.resistanceValueType;
                    break;
                case TTargetDeviceTypeAndValue.inductorInductance:
                    deviceType = TObjectTypeEnum.inductorObject;
                    valueType = TObjectValueType.inductanceValueType;
                    break;
                case TTargetDeviceTypeAndValue.capacitorCapacitance:
                    deviceType = TObjectTypeEnum.capacitorObject;
                    valueType = TObjectValueType.capacitanceValueType;
                    break;
                case TTargetDeviceTypeAndValue.sourceVoltageAC:
                    deviceType = TObjectTypeEnum.sourceObject;
                    valueType = TObjectValueType.voltageValueType;
                    break;
                case TTargetDeviceTypeAndValue.sourceCurrentAC:
                    deviceType = TObjectTypeEnum.sourceObject;
                    valueType = TObjectValueType.currentValueType;
                    break;
                case TTargetDeviceTypeAndValue.sourcePhaseAC:
                    deviceType = TObjectTypeEnum.sourceObject;
                    valueType = TObjectValueType.phaseValueType;
                    break;
                case TTargetDeviceTypeAndValue.sourceFrequencyAC:
                    deviceType = TObjectTypeEnum.sourceObject;
                    valueType = TObjectValueType.frequencyValueType;
                    break;
                case TTargetDeviceTypeAndValue.sourceGainVCVS:
                case TTargetDeviceTypeAndValue.sourceGainCCVS:
                case TTargetDeviceTypeAndValue.sourceGainVCCS:
                case TTargetDeviceTypeAndValue.sourceGainCCCS:
                    deviceType = TObjectTypeEnum.sourceObject;
                    valueType = TObjectValueType.resistanceValueType;
                    break;
                default:
                    deviceType = TObjectTypeEnum.resistorObject;
                    valueType = TObjectValueType.resistanceValueType;
                    break;
            }
        }

        void OutputValue(ref string valueStr)
        {
            TObjectValueType valueType = TargetValueType;
            ValueFormatter.MakeNumberAndUnitsString(ref valueStr, CurrentValue, valueType, 6);
        }

        /// <summary>
        /// Clamps to 1..100, so 0 or -5 become 1 and 150 becomes 100. Only the position changes;
        /// CurrentValue keeps its old value until CalculateAndSetCurrentValue runs.
        /// </summary>
        public void MoveCurrentSliderPos(int newPos)
        {
            _currentSliderPos = newPos;
            if (_currentSliderPos < (int)TSliderRange.minSliderPos)
            {
                _currentSliderPos = (int)TSliderRange.minSliderPos;
            }
            else if (_currentSliderPos > (int)TSliderRange.maxSliderPos)
            {
                _currentSliderPos = (int)TSliderRange.maxSliderPos;
            }
        }

        public void CalculateAndSetCurrentValue()
        {
            double range, interceptValue;
            // The ends pin exactly to MinValue and MaxValue, so positions outside 1..100 still
            // give a value at the matching end.
            if (_currentSliderPos <= (int)TSliderRange.minSliderPos)
            {
                _currentValue = _minValue;
            }
            else if (_currentSliderPos >= (int)TSliderRange.maxSliderPos)
            {
                _currentValue = _maxValue;
            }
            else
            {
                // Inner positions give MinValue + (MaxValue - MinValue) / 100 * (position - 1).
                // Example: min 0, max 200 and position 51 give a range of 2 and an intercept of
                // -2, so the value is 102 - 2 = 100.
                range = ((_maxValue - _minValue) / (double)TSliderRange.sliderRange);
                interceptValue = (_minValue - range * (double)TSliderRange.minSliderPos);
                _currentValue = (range * _currentSliderPos + interceptValue);
            }
        }

        bool RecreateSavedValue(double targetDeviceValue)
        {
            bool retVal;
            // True only when a saved value exists and targetDeviceValue equals CurrentValue
            // exactly, compared as doubles with ==.
            if (HasSavedValue == true)
            {
                if (targetDeviceValue == CurrentValue)  //already recreated
                {
                    retVal = true;
                }
                else
                {
                    retVal = false; //invalid cookie found
                }
            }
            else
            {
                retVal = false;
            }
            return retVal;
        }

        public static bool IsTargetObject(TObjectTypeEnum targetDeviceType, int targetDeviceId, TBasicAnalogObject obj)
        {
            // Device ids must match first. Then the object type must match, except that a battery
            // target also accepts a source whose SourceType is battery.
            if (targetDeviceId == obj.DeviceId)
            {
                if (targetDeviceType == obj.ObjectType)
                {
                    return true;
                }
                else if ((targetDeviceType == TObjectTypeEnum.batteryObject) && (obj.ObjectType == TObjectTypeEnum.sourceObject))
                {
                    // Reached only when ObjectType is sourceObject; the cast goes through object.
                    TSource source = (TSource)(object)obj;
                    TSource.TSourceType type = source.SourceType;
                    if (type == TSource.TSourceType.battery)
                        return true;
                }
            }
            return false;
        }
        public bool IsTargetObject(TBasicAnalogObject obj)
        {
            bool ret = IsTargetObject(TargetDeviceType, TargetDeviceId, obj);
            return ret;
        }

        public bool ShouldSaveValue(double targetDeviceValue)
        {
            bool retVal;
            // Depends only on the flag; targetDeviceValue is never read. Returns true until a
            // saved value has been recorded.
            if (_hasSavedValue == true)
            {
                retVal = false;
            }

            else
            {
                retVal = true;
            }
            return retVal;
        }

        public TThumbChangeType DetermineChangeType(Point cursorPoint, out int newSliderPos)
        {
            Rect boundsRect = ValueOfBounds();
            // Moves the cursor into bounds-relative pixels so it can be tested against the fixed
            // outline rects.
            Point localCursorPt = new Point(cursorPoint.X - boundsRect.Left, cursorPoint.Y - boundsRect.Top);

            TThumbChangeType thumbChangeType = TThumbChangeType.noChange;
            newSliderPos = 0;
            // The min arrow is checked first, so a point at x 18, which both the arrow and the
            // page-down strip contain because Rect.Contains includes edges, counts as lineDown.
            if (minValueOutlineRect.Contains(localCursorPt))
            {
                thumbChangeType = TThumbChangeType.lineDown;
                // Steps by -1 or +1 from horzDeltas without clamping, so position 1 can give 0
                // here.
                newSliderPos = _currentSliderPos + horzDeltas[(int)thumbChangeType];
            }
            else if (maxValueOutlineRect.Contains(localCursorPt))
            {
                thumbChangeType = TThumbChangeType.lineUp;
                newSliderPos = _currentSliderPos + horzDeltas[(int)thumbChangeType];
            }
            else
            {
                Rect thumbRect = NormalizedThumbBounds;

                // The page-down strip runs from x 18 to the thumb's left edge; Math.Max keeps its
                // width from going negative when the thumb sits at the start.
                Rect pageDownRect = new Rect((double)TSliderOutline.xOrgThumb, (double)TSliderOutline.yOutline, Math.Max(0.0, thumbRect.Left - (double)TSliderOutline.xOrgThumb), (double)TSliderOutline.hOutline);
                if (pageDownRect.Contains(localCursorPt))
                {
                    thumbChangeType = TThumbChangeType.pageDown;
                    // Page clicks set a position from the cursor's X through a linear map rather
                    // than stepping by the ±10 in horzDeltas.
                    double range = (((double)TSliderRange.maxSliderPos - (double)TSliderRange.minSliderPos) / ((double)TSliderOutline.yOutline - thumbRect.Width));
                    double interceptValue = ((double)TSliderRange.minSliderPos - range * pageDownRect.Left);
                    newSliderPos = (int)((range * localCursorPt.X) + interceptValue + 0.5);  //+ 0.5 for rounding.
                }
                else
                {
                    // The page-up strip runs from the thumb's right edge to x 55. A click on the
                    // thumb itself or anywhere else leaves noChange with newSliderPos 0.
                    Rect pageUpRect = new Rect(thumbRect.Right, (double)TSliderOutline.yMaxOutline, ((double)TSliderOutline.xMaxOutline - thumbRect.Right), (double)TSliderOutline.hMaxOutline);
                    if (pageUpRect.Contains(localCursorPt))
                    {
                        thumbChangeType = TThumbChangeType.pageUp;
                        double range = (((double)TSliderRange.maxSliderPos - (double)TSliderRange.minSliderPos) / ((double)TSliderOutline.yOutline - thumbRect.Width));
                        double interceptValue = ((double)TSliderRange.minSliderPos - range * pageDownRect.Left);
                        newSliderPos = (int)((range * localCursorPt.X) + interceptValue + 0.5);  //+ 0.5 for rounding.
                    }
                }
            }
            return thumbChangeType;
        }

        public static void SetTargetDeviceValue(TBasicAnalogObject targetObj, 
            TObjectTypeEnum targetDeviceType, TObjectValueType targetValueType, double newValue)
        {
            // A source target is cast to TSource. Phase keeps the current magnitude and frequency
            // sets Frequency; other quantities, and all non-source devices, go to DeviceValue.
            switch (targetDeviceType)
            {
                case TObjectTypeEnum.sourceObject:
                    TSource targetSourceObj = (TSource)(object)targetObj;
                    switch(targetValueType)
                    {
                        case TObjectValueType.phaseValueType:
                            targetSourceObj.SetMagnitudeAndPhase(targetSourceObj.Magnitude, newValue);
                            break;
                        case TObjectValueType.frequencyValueType:
                            targetSourceObj.Frequency = newValue;
                            break;
                        default:
                            targetObj.DeviceValue = newValue;
                            break;
                    }
                    break;
                default:
                    targetObj.DeviceValue = newValue;
                    break;
            }
        }
        public void SetTargetDeviceValue(TBasicAnalogObject targetObj)
        {
            SetTargetDeviceValue(targetObj, this.TargetDeviceType, this.TargetValueType, CurrentValue);
        }


        /// <summary>
        /// Mirrors SetTargetDeviceValue: phase and frequency come from the source, and everything
        /// else from DeviceValue.
        /// </summary>
        public static double GetTargetDeviceValue(TBasicAnalogObject targetObj, TObjectTypeEnum targetDeviceType, 
            TObjectValueType targetValueType)
        {
            switch (targetDeviceType)
            {
                case TObjectTypeEnum.sourceObject:
                    TSource targetSourceObj = (TSource)(object)targetObj;
                    switch (targetValueType)
                    {
                        case TObjectValueType.phaseValueType:
                            return targetSourceObj.Phase;
                        case TObjectValueType.frequencyValueType:
                            return targetSourceObj.Frequency;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            return targetObj.DeviceValue;
        }

        /// <summary>
        /// These values index horzDeltas, so their order must match that array;
        /// numOfThumbChangeTypes equals its length, 5.
        /// </summary>
        public enum TThumbChangeType
        {/*'Line' these refer to the outer rectangles, 
            'page' refers to the inner portion of the slider.*/
            noChange,
            lineDown,
            pageDown,
            pageUp,
            lineUp,
            numOfThumbChangeTypes,
        }
    }
}  //End namespace
