/*
 * Models a digital signal source on the drawing: a fixed logic 0 or 1, a user switch, or a clock
 * that repeats a bit pattern. A clock keeps both the pattern as the user typed it (binary, or hex
 * digits plus a suffix character) and a derived bit string. The simulator drives the clock through
 * SetSimulationTime, which looks up the bit at the next level change and then precomputes the one
 * after it. The source type picks the outline, the dialog and the saved fields. Output and Input
 * write and read the same field order.
 */
using Utilities;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System;

namespace DrawToolsLib
{
    public class TDigitalSource : TBasicAnalogObject
    {

        // *** Digital source
        // *** To define the source type
        public enum TDigitalSourceType
        {
            /// <summary>
            /// Enum order matters: the values index digitalSourceTypeStr and
            /// OutlineStore.DigitalSource.staticOutlineInfo, and Convert maps tool types onto them
            /// by offset.
            /// </summary>
            logicLevel0,    // *** Logic O
            logicLevel1,    // *** Logic 1
            logicLevelSwitch,   // *** Logic level switch
            clock,   // *** A clock
            /// <summary>
            /// lastPlusOne equals 4, the number of real source types.
            /// </summary>
            lastPlusOne, numberOfDigitalSourceTypes = lastPlusOne
        }

        private TDigitalSourceType fSourceType;
        private int fOutputLevel;
        private string fClockDisplaySequence;
        private string fBinarySequence;
        /// <summary>
        /// Clock playback state: the index of the bit now being output, the time the output last
        /// changed, and the index and time of the next change.
        /// </summary>
        private int fCurrentSequenceIndex;
        private double fLastTransitionTime;
        private int fNextSequenceIndex;
        private double fNextClockTransitionTime;
        private double fClockFrequency;

        public TDigitalSource()
            : base(TObjectTypeEnum.digitalSourceObject, OutlineStore.DigitalSource.normalizedDigitalSourceOutline0)
        {
            // The same string is passed for both the display and binary sequence, so the two start
            // out equal.
            SetMembers(TDigitalSourceType.logicLevel0, 0, global::A.FD.B(9687), global::A.FD.B(9687), 1d, 0, 0d, 0, 0d);
            SetVisibleItems();
            MoveClockAdornment();
        }

        public TDigitalSource(TBasicObjectId _objId, Point _anchorPt, double _lineSize, Color _fg, Color _bg,
            double _scale, double _angle, TDeviceOutline _outline, string _name, int _id,
            TFontStoreReference _fntStoreRef, TDigitalSourceType _sourceType, int _outputLevel,
            string _clockDisplaySequence, double _clockFrequency, TBasicObjects _oldAdornments)
            : base(TObjectTypeEnum.digitalSourceObject, _objId, _anchorPt, _lineSize, _fg, _bg, _scale, _outline, _angle,
                TBasicAnalogObject.TUpdateOutline.enableUpdateOutline, _name, _id, 0d, _fntStoreRef, _oldAdornments)
        {
            // The display sequence also seeds the binary one, which the clock case below then
            // rebuilds with SetClockSequence so that a hex pattern is expanded into bits.
            SetMembers(_sourceType, _outputLevel, _clockDisplaySequence, _clockDisplaySequence, _clockFrequency, 0, 0d, 0, 0d);
            switch (SourceType)
            {
                case TDigitalSourceType.logicLevel0:
                    OutputLevel = 0;
                    break;
                case TDigitalSourceType.logicLevel1:
                    OutputLevel = 1;
                    break;
                case TDigitalSourceType.clock:
                    SetClockSequence(_clockDisplaySequence);
                    break;
            }
            // A switch shows its level part only after the level is set, so this must follow the
            // level assignments above.
            SetVisibleItems();
            // Old adornments come with their positions, the clock's raised one included.
            if (_oldAdornments == null) MoveClockAdornment();
        }

        /// <summary>
        /// Copies the playback state too, so a copy made mid-simulation carries on at the same bit
        /// and transition time. Unlike the other constructors it does not move the clock text,
        /// whose position comes with the copied base object.
        /// </summary>
        private TDigitalSource(TDigitalSource _source)
            : base(_source)
        {
            SetMembers(_source.SourceType, _source.ValueOfDigitalOutput(), _source.ClockDisplaySequence,
                _source.BinarySequence, _source.ClockFrequency, _source.CurrentSequenceIndex,
                _source.LastTransitionTime, _source.NextSequenceIndex, _source.NextClockTransitionTime);
            SetVisibleItems();
        }

        /// <summary>
        /// One label per source type, in enum order, so (int)SourceType indexes it.
        /// </summary>
        public static readonly string[] digitalSourceTypeStr = new[]
        {
            ".logic level 0", ".logic level 1", ".logic level switch",
            ".clock"
        };

        /// <summary>
        /// Sets SourceType before OutputLevel because the level setter accepts a value only for
        /// switch and clock types.
        /// </summary>
        private void SetMembers(TDigitalSourceType _sourceType, int _outputLevel, string _clockDisplaySequence,
            string _binarySequence, double _clockFrequency, int _currentSequenceIndex, double _lastTransitionTime,
            int _nextSequenceIndex, double _nextClockTransitionTime)
        {
            SourceType = _sourceType;
            OutputLevel = _outputLevel;
            ClockDisplaySequence = string.Copy(_clockDisplaySequence);
            BinarySequence = string.Copy(_binarySequence);
            ClockFrequency = _clockFrequency;
            CurrentSequenceIndex = _currentSequenceIndex;
            LastTransitionTime = _lastTransitionTime;
            NextSequenceIndex = _nextSequenceIndex;
            NextClockTransitionTime = _nextClockTransitionTime;
        }

        public override TBasicObject CopyOf()
        {
            return new TDigitalSource(this);
        }

        // *** Query or set digital source type; fixed levels set their output state
        public TDigitalSourceType SourceType
        {
            get { return fSourceType; }
            set
            {
                // Fixed-level types force their output here, so loading or changing the type
                // cannot leave a level 0 source outputting 1.
                fSourceType = value;
                switch (fSourceType)
                {
                    case TDigitalSourceType.logicLevel0:
                        fOutputLevel = 0;
                        break;
                    case TDigitalSourceType.logicLevel1:
                        fOutputLevel = 1;
                        break;
                }
                RefreshDrawing();
            }
        }

        // *** Set output state; only switches and clocks accept a new level
        public int OutputLevel
        {
            set
            {
                // For logicLevel0 and logicLevel1 the value is ignored and the level fixed by
                // SourceType stays in place.
                switch (SourceType)
                {
                    case TDigitalSourceType.logicLevelSwitch:
                    case TDigitalSourceType.clock:
                        fOutputLevel = value;
                        break;
                }
                RefreshDrawing();
            }
        }

        public string ClockDisplaySequence
        {
            get { return fClockDisplaySequence; }
            set { fClockDisplaySequence = value; }
        }

        private string BinarySequence
        {
            get { return fBinarySequence; }
            set { fBinarySequence = value; }
        }

        private int CurrentSequenceIndex
        {
            get { return fCurrentSequenceIndex; }
            set { fCurrentSequenceIndex = value; }
        }

        private double LastTransitionTime
        {
            get { return fLastTransitionTime; }
            set { fLastTransitionTime = value; }
        }

        private int NextSequenceIndex
        {
            get { return fNextSequenceIndex; }
            set { fNextSequenceIndex = value; }
        }

        public double NextClockTransitionTime
        {
            get { return fNextClockTransitionTime; }
            set { fNextClockTransitionTime = value; }
        }

        public double ClockFrequency
        {
            get { return fClockFrequency; }
            set { fClockFrequency = value; }
        }

        public double ClockPeriod
        {
            get
            {
                // Delegates to PeriodOfFrequency, so a zero or negative frequency gives a period
                // of 0.
                double _period = PeriodOfFrequency(ClockFrequency);
                return _period;
            }
        }

        private int BinarySequenceLength
        {
            get { return ctstr.strLength(BinarySequence); }
        }

        // *** True if the display sequence is written in hexadecimal
        private bool IsHexSequence
        {
            get
            {
                string _sequence = ClockDisplaySequence;
                return !ctstr.IsEmpty(_sequence) && HasHexSuffix(_sequence);
            }
        }

        public override string ObjectTypeStr()
        {
            return global::A.FD.B(9653);
        }

        public override char ObjectTypeChar()
        {
            return 'S';
        }

        // *** Query device output state
        public override int ValueOfDigitalOutput() { return fOutputLevel; }

        /// <summary>
        /// Set visible items on outline depending on device state and other items.
        /// This should be the only routine used to control visible items.
        /// </summary>
        public override void SetVisibleItems()
        {
            TDigitalSourceType _sourceType = SourceType;

            // ***Get current device value
            int _value = ValueOfDigitalOutput();
            if (_sourceType == TDigitalSourceType.logicLevelSwitch)
            {
                TDeviceOutline _dc = DeviceOutline;
                bool _level0Visibility = false, _level1Visibility = false;
                if (_value == 1) _level1Visibility = true;
                else _level0Visibility = true;
                // Outline parts 1 and 2 draw the high and low switch positions; exactly one of
                // them is shown, chosen by whether the output equals 1. Other source types keep
                // their outline visibility unchanged.
                _dc.SetVisibility(1, _level1Visibility);
                _dc.SetVisibility(2, _level0Visibility);
            }
            RefreshDrawing();
        }

        /// <summary>
        /// Determine if the digital source object has any numerical output device value
        /// </summary>
        /// <returns>False</returns>
        public override bool HasDeviceValue()
        {
            return false;
        }

        /// <summary>
        /// Determine normalized outline info based on device digital source
        /// </summary>
        public override TNormalizedOutlineStruct NormalizedOutlineInfo()
        {
            // The outline table is indexed by the enum value, so its entries must follow
            // TDigitalSourceType order.
            return new TNormalizedOutlineStruct(OutlineStore.DigitalSource.staticOutlineInfo[(int)SourceType]);
        }

        /// <summary>
        /// Output a digital source object
        /// </summary>
        public override void Output(ref ctostream oStream)
        {
            OutputTBasicObject(ref oStream);
            // *** Output source type
            oStream.Output((int)SourceType);

            // *** Output level
            oStream.Output(ValueOfDigitalOutput());

            // *** Clock frequency and sequence
            if (SourceType == TDigitalSourceType.clock)
            {
                // Frequency and sequence are written only for clocks; Input reads them back under
                // the same test, so the type must be written first.
                oStream.Output(ClockFrequency);
                oStream.OutputLengthAndString(ClockDisplaySequence);
            }

            // *** Obsolete
            oStream.Output(0); oStream.Output(0); oStream.Output(0);
            // Three zero integers are still written so the record keeps the layout that Input
            // reads.
            oStream.OutputWithNoSpace(' ');

            OutputTBasicAnalogObject(ref oStream);

            oStream.OutputNewLine();
            OutputAdornmentsAndNodes(ref oStream);
            oStream.OutputNewLine();
        }

        /// <summary>
        /// Input a digital source object
        /// </summary>
        public override void Input(ref ctistream iStream)
        {
            InputWithoutObjectType(ref iStream, TObjectTypeEnum.digitalSourceObject);

            // *** Input type
            int sType;
            iStream.Input(out sType);
            // Setting the type first makes the following level assignment follow the type rules:
            // it is ignored for fixed levels.
            SourceType = (TDigitalSourceType)sType;

            // *** Input output level
            int outputLevel;
            iStream.Input(out outputLevel);
            OutputLevel = outputLevel;

            // *** Clock frequency and sequence
            if (SourceType == TDigitalSourceType.clock)
            {
                double _frequency;
                iStream.Input(out _frequency);
                ClockFrequency = _frequency;
                string _sequence;
                iStream.InputLengthAndString(out _sequence);
                // Goes through SetClockSequence so that the binary sequence is rebuilt from the
                // saved display form; only the display form is stored in the file.
                SetClockSequence(_sequence);
            }

            // *** Obsolete 
            int _dumI1, _dumI2, _dumI3;
            // The three integers are read and discarded to stay aligned with the following fields.
            iStream.Input(out _dumI1); iStream.Input(out _dumI2); iStream.Input(out _dumI3);

            // *** Set outlines and adornments
            DeviceOutline = (NormalizedOutlineInfo()).outline;

            InputBasicAnalogObject(ref iStream);
            SetVisibleItems();
        }

        public override void InvokeUpdateDialog(DrawingCanvas dc, ref TBasicObject newObj)
        {
            TBasicObject _newObj = null;
            if (SourceType == TDigitalSourceType.clock)
            {
                // The clock dialog is used for clocks and the generic device dialog for all other
                // types; newObj stays null unless the dialog delegate sets it.
                Dialogs.DialogDelegateArray[(int)Dialogs.TDialogEnum.EditDigitalClock].Invoke(this, ref _newObj);
            }
            else
            {
                Dialogs.DialogDelegateArray[(int)Dialogs.TDialogEnum.EditDevice].Invoke(this, ref _newObj);
            }
            newObj = _newObj;
        }

        public static double PeriodOfFrequency(double _frequency)
        {
            // A non-positive frequency returns 0 instead of dividing by zero or giving a negative
            // period.
            if (_frequency <= 0d) return 0d;
            return 1d / _frequency;
        }

        // *** True if the last character marks a hexadecimal sequence
        private static bool HasHexSuffix(string _sequence)
        {
            if (ctstr.IsEmpty(_sequence)) return false;
            int _length = ctstr.strLength(_sequence);
            // Only the final character is tested, so a string is treated as hex whenever its last
            // character is one of the suffix characters, whatever comes before it.
            char _lastChar = _sequence[_length - 1];
            return ctstr.IsInString(global::A.FD.B(9682), _lastChar);
        }

        // *** A sequence is valid if it is binary or suffixed hexadecimal and not constant
        public static bool IsValidSequence(string _sequence)
        {
            if (ctstr.IsEmpty(_sequence)) return false;
            int _length = ctstr.strLength(_sequence);
            // Needs at least two characters: two bits, or one hex digit plus the suffix.
            if (_length < 2) return false;

            if (ctstr.IsBinary(_sequence))
            {
                // A pure 0/1 string is valid only if it has both levels, for example "0110" is
                // valid but "0000" and "111" are not.
                return ctstr.StrCount(_sequence, '0') != _length && ctstr.StrCount(_sequence, '1') != _length;
            }

            if (!HasHexSuffix(_sequence)) return false;
            int _digits = _length - 1;
            if (!ctstr.IsHex(_sequence, _digits)) return false;
            // The hex digits before the suffix must be valid and not all 0 or all F in a single
            // case, since such a pattern never changes level.
            return ctstr.StrCount(_sequence, '0', _digits) != _digits
                && ctstr.StrCount(_sequence, 'F', _digits) != _digits
                && ctstr.StrCount(_sequence, 'f', _digits) != _digits;
        }

        // *** Move the clock text adornment up
        private void MoveClockAdornment()
        {
            if (SourceType == TDigitalSourceType.clock)
            {
                // Expects the text adornment at index 2; it is shifted 20 units up (negative y).
                GraphicsText _text = (GraphicsText)Adornments[2];
                _text.AddDelta(0d, -20d);
            }
        }

        // *** Store display sequence and derive the binary sequence from it
        private void SetClockSequence(string _sequence)
        {
            // An empty input clears both sequences, so a clock with no pattern has a binary length
            // of 0 and DetermineNextTransition returns without scheduling anything.
            string _copy = string.Copy(_sequence);
            if (ctstr.IsEmpty(_sequence))
            {
                ClockDisplaySequence = "";
                BinarySequence = "";
                return;
            }

            ClockDisplaySequence = _copy;
            if (IsHexSequence)
            {
                // The suffix character is dropped and each hex digit becomes four bits, high bit
                // first. For example, the digits 'A' and '5' produce "1010" then "0101", giving 8
                // bits. Characters that are not hex digits are skipped.
                int _digits = ctstr.strLength(_sequence) - 1;
                BinarySequence = "";
                for (int i = 0; i < _digits; i++)
                {
                    char _digit = _sequence[i];
                    int _value = Uri.IsHexDigit(_digit) ? Uri.FromHex(_digit) : -1;
                    if (_value >= 0 && _value <= 15)
                    {
                        string _bits = System.Convert.ToString(_value, 2).PadLeft(4, '0');
                        BinarySequence = BinarySequence + _bits;
                    }
                }
            }
            else
            {
                BinarySequence = string.Copy(ClockDisplaySequence);
            }
        }

        private int NextIndex(int _index, int _length)
        {
            int _next = _index + 1;
            // Wraps to 0 after the last bit so that the pattern repeats.
            if (_next == _length) _next = 0;
            return _next;
        }

        // *** Find the next position in the sequence where the level changes
        private void DetermineNextTransition()
        {
            double _frequency = ClockFrequency;
            int _length = BinarySequenceLength;
            if (!(_frequency > 0d) || !(_length > 0)) return;

            // The frequency is the repeat rate of the whole pattern, so each bit lasts
            // 1/(frequency × length). Example: "0011" at 1000 Hz gives 0.00025 per bit; starting
            // at index 0 ('0'), index 1 matches and index 2 differs, so the next change is index 2
            // at LastTransitionTime + 2 × 0.00025 = 0.0005.
            double _bitTime = 1d / (_frequency * _length);
            char _currentBit = BinarySequence[CurrentSequenceIndex];
            int _steps = 1;
            int _index = NextIndex(CurrentSequenceIndex, _length);
            while (_currentBit == BinarySequence[_index])
            {
                // This guard stops the scan after one full cycle with no level change; the next
                // index and time are then left as they were.
                if (_steps > _length) return;
                _steps++;
                _index = NextIndex(_index, _length);
            }
            NextSequenceIndex = _index;
            NextClockTransitionTime = LastTransitionTime + _steps * _bitTime;
        }

        public void SetSimulationTime(double newTime)
        {
            // A time of zero or less restarts the pattern at bit 0 with its transition clock at 0.
            // This path reads BinarySequence[0], so the clock must have a non-empty sequence.
            if (newTime <= 0d)
            {
                OutputLevel = BinarySequence[0] == '1' ? 1 : 0;
                CurrentSequenceIndex = 0;
                LastTransitionTime = 0d;
                DetermineNextTransition();
            }
            else if (newTime >= NextClockTransitionTime)
            {
                OutputLevel = BinarySequence[NextSequenceIndex] == '1' ? 1 : 0;
                CurrentSequenceIndex = NextSequenceIndex;
                LastTransitionTime = NextClockTransitionTime;
                DetermineNextTransition();
            }
        }

        public static TDigitalSourceType Convert(ToolType tt)
        {
            TDigitalSourceType _dt;
            // Relies on the digital source tools being declared consecutively in ToolType in the
            // same order as TDigitalSourceType; for example, firstDigitalSourceTool + 3 maps to
            // clock.
            _dt = (TDigitalSourceType)((int)tt - (int)ToolType.firstDigitalSourceTool);
            return _dt;
        }
    }
}
