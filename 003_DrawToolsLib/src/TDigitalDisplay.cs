using System;
using System.Windows;
using System.Windows.Media;
using Utilities;

namespace DrawToolsLib
{
    /// <summary>
    /// A digital output device lit from the digital node levels: a lamp with one input, or a
    /// seven-segment display whose four inputs (input 0 the least significant bit) show a hex digit.
    /// </summary>
    public class TDigitalDisplay : TBasicAnalogObject
    {
        /// <summary>
        /// Indexes OutlineStore.DigitalDisplay.staticOutlineInfo and the tool cursors.
        /// </summary>
        public enum TDigitalDisplayType
        {
            lamp, sevenSegment
        }

        private static readonly int[] numberOfDisplayInputs = { 1, 4 };

        /// <summary>
        /// The lit segments of each hex digit, bit i for segment i (0 top, 1 upper right, 2 lower
        /// right, 3 bottom, 4 lower left, 5 upper left, 6 middle).
        /// </summary>
        private static readonly int[] sevenSegmentPattern = {
            0x3F, 0x06, 0x5B, 0x4F, 0x66, 0x6D, 0x7D, 0x07,
            0x7F, 0x6F, 0x77, 0x7C, 0x39, 0x5E, 0x79, 0x71 };

        // Outline visibility ids: the lamp's fill, and the first segment of the display.
        private const int lampVisibilityId = 3;
        private const int firstSegmentVisibilityId = 4;

        private TDigitalDisplayType displayType;
        private int[] inputLevel;

        public TDigitalDisplay()
            : base(TObjectTypeEnum.digitalDisplayObject, OutlineStore.DigitalDisplay.normalizedDigitalDisplayOutline0)
        {
            Initialize(TDigitalDisplayType.lamp, null);
        }

        public TDigitalDisplay(TBasicObjectId _objId, Point _anchorPt, double _lineSize, Color _fg, Color _bg,
            double _scale, double _angle, TDeviceOutline _outline, string _name, int _id,
            TFontStoreReference _fntStoreRef, TDigitalDisplayType _displayType, TBasicObjects _oldAdornments)
            : base(TObjectTypeEnum.digitalDisplayObject, _objId, _anchorPt, _lineSize, _fg, _bg, _scale, _outline, _angle,
                TUpdateOutline.enableUpdateOutline, _name, _id, 0d, _fntStoreRef, _oldAdornments)
        {
            Initialize(_displayType, null);
        }

        private TDigitalDisplay(TDigitalDisplay other)
            : base(other)
        {
            Initialize(other.DisplayType, other.inputLevel);
        }

        private void Initialize(TDigitalDisplayType _displayType, int[] _inputLevel)
        {
            displayType = _displayType;
            inputLevel = _inputLevel == null ? new int[numberOfDisplayInputs[(int)_displayType]] : (int[])_inputLevel.Clone();
            SetVisibleItems();
        }

        public override TBasicObject CopyOf()
        {
            return new TDigitalDisplay(this);
        }

        public TDigitalDisplayType DisplayType
        {
            get { return displayType; }
        }

        public int NumberOfInputs
        {
            get { return inputLevel.Length; }
        }

        public void SetInputLevel(int inputIndex, int level)
        {
            inputLevel[inputIndex] = level;
        }

        public int ValueOfInputLevel(int inputIndex)
        {
            return inputLevel[inputIndex];
        }

        /// <summary>
        /// Lights the lamp when its input is high, or the segments of the digit that the inputs
        /// form.
        /// </summary>
        public override void SetVisibleItems()
        {
            TDeviceOutline outline = DeviceOutline;
            if (outline == null) return;
            if (DisplayType == TDigitalDisplayType.lamp)
            {
                outline.SetVisibility(lampVisibilityId, inputLevel[0] != 0);
            }
            else
            {
                int digit = 0;
                for (int i = 0; i < NumberOfInputs; i++)
                    if (inputLevel[i] != 0) digit |= 1 << i;
                int pattern = sevenSegmentPattern[digit];
                for (int segment = 0; segment < 7; segment++)
                    outline.SetVisibility(firstSegmentVisibilityId + segment, (pattern & (1 << segment)) != 0);
            }
            RefreshDrawing();
        }

        public override string ObjectTypeStr() { return "DigitalDisplay"; }

        public override char ObjectTypeChar() { return 'D'; }

        public override bool HasDeviceValue() { return false; }

        public override TNormalizedOutlineStruct NormalizedOutlineInfo()
        {
            return new TNormalizedOutlineStruct(OutlineStore.DigitalDisplay.staticOutlineInfo[(int)DisplayType]);
        }

        public override void Output(ref ctostream oStream)
        {
            OutputTBasicObject(ref oStream);
            // Only the display type is stored; the input levels come from the next analysis.
            oStream.Output((int)DisplayType);
            oStream.Output(0);	//	notUsed
            oStream.Output(0);	//	notUsed
            oStream.Output(0);	//	notUsed
            oStream.OutputWithNoSpace(' ');

            OutputTBasicAnalogObject(ref oStream);
            oStream.OutputNewLine();
            OutputAdornmentsAndNodes(ref oStream);
            oStream.OutputNewLine();
        }

        public override void Input(ref ctistream iStream)
        {
            InputWithoutObjectType(ref iStream, TObjectTypeEnum.digitalDisplayObject);
            int type, notUsed;
            iStream.Input(out type);
            iStream.Input(out notUsed);
            iStream.Input(out notUsed);
            iStream.Input(out notUsed);

            displayType = (TDigitalDisplayType)type;
            inputLevel = new int[numberOfDisplayInputs[type]];
            DeviceOutline = NormalizedOutlineInfo().outline;

            InputBasicAnalogObject(ref iStream);
            SetVisibleItems();
        }

        /// <summary>
        /// Relies on the display tools following each other in ToolType, lamp first.
        /// </summary>
        public static TDigitalDisplayType Convert(ToolType tt)
        {
            return (TDigitalDisplayType)((int)tt - (int)ToolType.firstDigitalDisplayTool);
        }
    }
}
