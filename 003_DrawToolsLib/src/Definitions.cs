using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Utilities;

namespace DrawToolsLib
{
    /// <summary>
    /// The program's defaults and a few shared helpers. Members of WPF types are properties, so that
    /// the plain values (version, names, nilTComplex, goal-seeker defaults) can be read without WPF.
    /// </summary>
    public static class Definitions
    {
        // ----- version, file and help names
        public static readonly TVersionNumber thisExeVersion = new TVersionNumber(300);
        public static readonly string defaultFileNamePrefix = "Circuit";
        public static readonly string defaultHelpFileName = "CircuitShop.htm";
        public static readonly string defaultAnalysisLogFilename = "AnalysisLog.txt";
        public static readonly string defaultAnalyzerName = "Analyzer";
        /// <summary>
        /// The trailing space lets a number follow, e.g. "Graph 7".
        /// </summary>
        public static readonly string defaultGraphTitle = "Graph ";
        public static readonly string defaultGraphicsTextString = "Text";
        public static readonly string defaultTransistorPartNumber = "2N3904";
        public static readonly string analyserCommand = "Analyzer";

        /// <summary>
        /// Indexed by TAnalysisType.
        /// </summary>
        public static readonly string[] analysisTypeStr = {
            "Undefined analysis", "DC analysis", "Iterative DC analysis",
            "Sinusoidal steady state analysis", "Frequency response", "Digital analysis"
        };

        // ----- drawing defaults
        public const double defaultRotationAngle = 0.0;
        public const double defaultDeviceAngle = 0.0;
        public static readonly TComplex nilTComplex = new TComplex(0.0, 0.0);
        public const TMiscellaneous.TMiscellaneousType defaultMiscellaneousType = TMiscellaneous.TMiscellaneousType.generalMeter;

        /// <summary>
        /// A new TGridInfo on every read, so a caller may change its copy without touching the
        /// default.
        /// </summary>
        public static TGridInfo defaultGridInfo { get { return new TGridInfo(); } }
        /// <summary>
        /// A new document's fonts: a store of its own holding the canvas's default font (12, the settings' family).
        /// </summary>
        public static TFontStoreReference defaultFontStoreRef
        {
            get
            {
                TFontStore fontStore = new TFontStore();
                // Properties.Settings is read on every call, so a changed default family applies
                // to documents made afterwards.
                fontStore.AddLOGFONT(new LOGFONT(-12, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 2, 34, Properties.Settings.Default.DefaultFontFamily, FontStretches.Normal));
                return new TFontStoreReference(0, fontStore);
            }
        }

        public static Color defaultForegroundColor { get { return Colors.Black; } }
        public static Color defaultBackgroundColor { get { return Colors.White; } }
        public static Color defaultHighlightColor { get { return Colors.Red; } }
        public static Color defaultSelectorColor { get { return Colors.Blue; } }
        public static Color defaultDigitalOnColor { get { return Color.FromRgb(0, 255, 0); } }

        /// <summary>
        /// The Brushes members are frozen shared instances; a caller must clone one before changing
        /// it.
        /// </summary>
        public static Brush defaultSelectorBrush { get { return Brushes.Blue; } }
        public static Brush defaultTrackerCircleBrush { get { return Brushes.Black; } }
        public static Brush defaultTrackerCircleCentreBrush { get { return Brushes.White; } }
        public static Brush handleBrush1 { get { return Brushes.Black; } }
        public static Brush handleBrush2 { get { return Brushes.White; } }
        public static Brush handleBrush3 { get { return Brushes.Black; } }
        public static Brush defaultMeterCaptionBrush { get { return Brushes.Black; } }
        public static Brush defaultMeterValueBrush { get { return Brushes.Blue; } }
        public static Brush defaultValueSliderCaptionBrush { get { return Brushes.Black; } }
        public static Brush defaultValueSliderValueBrush { get { return Brushes.Blue; } }
        public static Brush defaultGoalSeekerCaptionBrush { get { return Brushes.Black; } }
        public static Brush defaultGoalSeekerValueBrush { get { return Brushes.Blue; } }
        public static Brush defaultDigitalICBrush { get { return Brushes.Black; } }
        /// <summary>
        /// A new Pen on every read and not frozen, so a caller may adjust its own pen.
        /// </summary>
        public static Pen defaultGridPen { get { return new Pen(Brushes.LightGray, 1.0); } }

        // ----- cursors: the arrow, and the cursors of Properties/Resources
        static Cursor overObjectCursor, overLineCursor, overHandleCursor, overButtonCursor, overNodeCursor;

        /// <summary>
        /// Builds each cursor on first read and keeps it in the field passed by ref; later reads
        /// return that same object.
        /// </summary>
        static Cursor MakeCursor(ref Cursor cursor, byte[] data)
        {
            // Null means not yet built; the resource bytes are only read then.
            if (cursor == null)
                cursor = new Cursor(new MemoryStream(data));
            return cursor;
        }

        /// <summary>
        /// The system arrow, not cached here.
        /// </summary>
        public static Cursor defaultCursor { get { return Cursors.Arrow; } }
        public static Cursor OverObjectCursor { get { return MakeCursor(ref overObjectCursor, Properties.Resources.OverObjectCursor); } }
        public static Cursor OverLineCursor { get { return MakeCursor(ref overLineCursor, Properties.Resources.OverLineCursor); } }
        public static Cursor OverHandleCursor { get { return MakeCursor(ref overHandleCursor, Properties.Resources.OverHandleCursor); } }
        public static Cursor OverButtonCursor { get { return MakeCursor(ref overButtonCursor, Properties.Resources.overButtonCursor); } }
        public static Cursor OverNodeCursor { get { return MakeCursor(ref overNodeCursor, Properties.Resources.OverNodeCursor); } }

        /// <summary>
        /// The program icon (Properties/Resources cs_icon) as a WPF image.
        /// </summary>
        public static BitmapSource csIcon
        {
            get
            {
                // A new image is built on every read of csIcon.
                MemoryStream ms = new MemoryStream();
                Properties.Resources.cs_icon.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                // Save leaves the position at the end; without the rewind the image would find no
                // data to read.
                ms.Position = 0;
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                // OnLoad decodes the whole stream at EndInit, so the image does not need the
                // stream afterwards.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = ms;
                image.EndInit();
                return image;
            }
        }

        // ----- goal seeker defaults (the argument types of TGoalSeeker.Init)
        public const TObjectTypeEnum defaultGoalSeekerXObjectType = TObjectTypeEnum.resistorObject;
        public const int defaultGoalSeekerXDeviceId = 1;
        public const TObjectValueType defaultGoalSeekerXObjectValueType = TObjectValueType.resistanceValueType;
        public const TObjectTypeEnum defaultGoalSeekerYObjectType = TObjectTypeEnum.resistorObject;
        public const int defaultGoalSeekerYDeviceId1 = 1;
        public const int defaultGoalSeekerYDeviceId2 = 0;
        public const TGoalSeeker.TGoalSeekerValueType defaultGoalSeekerYValueType = TGoalSeeker.TGoalSeekerValueType.voltageMagnitude;
        public const double defaultGoalSeekerYDesiredValue = 1.0;
        public const double defaultGoalSeekerYAccuracy = 0.001;
        public const int defaultGoalSeekerMaxIterations = 100;
        public const int defaultGoalSeekerActualIterations = 0;
        public const double defaultGoalSeekerXLowerBracket = 0.0;
        public const double defaultGoalSeekerXUpperBracket = 0.0;
        public const double defaultGoalSeekerXValue = 0.0;
        public const double defaultGoalSeekerYLowerBracket = 0.0;
        public const double defaultGoalSeekerYUpperBracket = 0.0;
        public const double defaultGoalSeekerYValue = 0.0;
        public const TGoalSeeker.TGoalSeekerState defaultGoalSeekerCurrentState = TGoalSeeker.TGoalSeekerState.initialized;
        public const bool defaultGoalSeekerIncreasingX = true;

        // ----- dialog input rules (used by 002_DialogLib)
        public static TConvertIntControl deviceIdControlInfo { get { return new TConvertIntControl(0, 0, TConvertControlTest.CCTestGELower, "Device id", null, "Error"); } }
        /// <summary>
        /// A new control on every read. It matches deviceIdControlInfo; the _1 form differs only in
        /// its first argument, 1 instead of 0.
        /// </summary>
        public static TConvertIntControl deviceIdControlInfo_0 { get { return new TConvertIntControl(0, 0, TConvertControlTest.CCTestGELower, "Device id", null, "Error"); } }
        public static TConvertIntControl deviceIdControlInfo_1 { get { return new TConvertIntControl(1, 0, TConvertControlTest.CCTestGELower, "Device id", null, "Error"); } }
        public static TConvertDoubleControl deviceValueControlInfo { get { return new TConvertDoubleControl(0.0, 0.0, TConvertControlTest.CCTestNeither, TConvertControlScale.CCScaleEnabled, "Device value", null, "Error"); } }
        public static readonly string DIGITAL_IC_PINS_ON_SIDE_IN_REANGE = "The number of pins on a side must be in the range 0 to 250.";
        public static readonly string DIGITAL_IC_PINS_ON_SIDE_INPUT_PARAMETER = "side inputs";
        public static readonly string DIGITAL_IC_PINS_ON_SIDE_OUTPUT_PARAMETER = "top inputs";

        // ----- helpers
        public static void Output(TSelected selected, ref ctostream oStream)
        {
            // Stored as an int that Input casts straight back, so the numbering of TSelected is
            // part of the file format.
            oStream.Output((int)selected);
        }

        public static void Input(out TSelected selected, ref ctistream iStream)
        {
            int i;
            iStream.Input(out i);
            // Casting never checks, so any stored int becomes a TSelected, whether or not it names
            // a member.
            selected = (TSelected)i;
        }

        /// <summary>
        /// Writes the object type as its number, then its name from GlobalObjectInfo.
        /// </summary>
        public static void OutputTypeAndTypeString(TObjectTypeEnum type, ref ctostream oStream)
        {
            // Number first, then length and name; InputTypeAndTypeString reads them back in this
            // order.
            oStream.Output((int)type);
            oStream.OutputLengthAndString(globals.ObjectTypeString(type));
        }

        /// <summary>
        /// Reads what OutputTypeAndTypeString writes; a number that is no type, or a name that is not
        /// that type's, throws ObjectTypeStringNotValid.
        /// </summary>
        public static void InputTypeAndTypeString(out TObjectTypeEnum type, ref ctistream iStream)
        {
            int i;
            string str;
            iStream.Input(out i);
            iStream.InputLengthAndString(out str);
            // The cast never throws, so the check below is what rejects unknown numbers.
            type = (TObjectTypeEnum)i;
            // The range test comes first, so || skips ObjectTypeString for an out-of-range number.
            // The name must equal what ObjectTypeString returns now, so if a type's string
            // changes, files stored with the old string fail to load.
            if (i < (int)TObjectTypeEnum.firstObject || i > (int)TObjectTypeEnum.lastObject
                || str != globals.ObjectTypeString(type))
                throw new ObjectTypeStringNotValid(i + " " + str);
        }

        /// <summary>
        /// The value type a device's own value has (files before 2.02 stored no value type).
        /// </summary>
        public static TObjectValueType MapObjectTypeToValueType(TObjectTypeEnum type)
        {
            // Only these five types have a value of their own; sources and batteries both take
            // voltage, and every other type gets nilObjectValueType.
            switch (type)
            {
                case TObjectTypeEnum.resistorObject: return TObjectValueType.resistanceValueType;
                case TObjectTypeEnum.capacitorObject: return TObjectValueType.capacitanceValueType;
                case TObjectTypeEnum.inductorObject: return TObjectValueType.inductanceValueType;
                case TObjectTypeEnum.sourceObject:
                case TObjectTypeEnum.batteryObject: return TObjectValueType.voltageValueType;
                default: return TObjectValueType.nilObjectValueType;
            }
        }

        public static int OppositeDigitalLevel(int level)
        {
            // Any level other than 0 gives 0, e.g. 0 gives 1, 1 gives 0 and 2 gives 0.
            return level == 0 ? 1 : 0;
        }

        public static void ReportInternalError(TInternalErrorCode code, int value)
        {
            // Shows the code as both number and name, e.g. "Internal error 3 (name), value 7."; a
            // code with no name shows its number twice. The box has no owner window.
            MessageBox.Show("Internal error " + (int)code + " (" + code + "), value " + value + ".",
                "Internal error", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
