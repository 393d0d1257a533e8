/*
 * Turns text typed into WPF controls into checked int, int-pair, int-list and double values, and
 * shows a warning box when a value is rejected. ConvertControl holds the shared state: the
 * bit-flag set of range tests, the message text and the caption. It also provides the scale-suffix
 * stripping and the warning display. TConvertIntControl and TConvertDoubleControl each add their
 * own limits and an IsInRange check. Each conversion runs in the same order: parse with ctstr,
 * then run the range tests, then on failure build a reason string, show it and return a failure
 * value.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Utilities
{
    public class ConvertControl
    {
        /// <summary>
        /// Each suffix char pairs with the multiplier at the same index in scaleVal, so both arrays
        /// must keep the same order and length; 'K' and 'k' both mean 1000.
        /// </summary>
        private static readonly char[] scaleStr = { 'T', 'G', 'M', 'K', 'k', 'm', 'u', 'n', 'p', 'f' };
        private static readonly double[] scaleVal = {
            1000.0 * 1000.0 * 1000.0 * 1000.0,
            1000.0 * 1000.0 * 1000.0,		// Giga | GB
            1000.0 * 1000.0,		// Mega | MB
            1000.0,				// Kilo | KB
            1000.0,				// Kilo | KB
            1.0 / 1000.0,			// milli
            1.0 / (1000.0 * 1000.0),			// micro
            1.0 / (1000.0 * 1000.0 * 1000.0),			// nano
            1.0 / (1000.0 * 1000.0 * 1000.0 * 1000.0),			// Pico
            1.0 / (1000.0 * 1000.0 * 1000.0 * 1000.0 * 1000.0),			// Femto
        };
        /// <summary>
        /// Loop bound for the suffix search; it must equal the length of scaleStr and scaleVal.
        /// </summary>
        private const int scalingFactors = 10;

        /// <summary>
        /// Bit flags that choose which range tests IsInRange applies; several tests can be
        /// combined.
        /// </summary>
        public TConvertControlTest testControl;

        public string messageBoxText;
        public string caption;

        public ConvertControl() { }

        /// <summary>
        /// Only the last character is examined, after ctstr.unpadTrailing has run on ' '. For
        /// example, "4.7k " leaves buf as "4.7" and scale as 1000. If buf does not end in a suffix,
        /// buf keeps its text and scale stays 1.0.
        /// </summary>
        public static void RemoveScalingChar(ref string buf, ref double scale)
        {
            // Reset first so that a string with no suffix, or an empty one, reports a neutral
            // scale.
            scale = 1.0;
            ctstr.unpadTrailing(ref buf, ' ');
            if (ctstr.strLength(buf) <= 0)
                return;

            int idx = ctstr.strLength(buf) - 1;
            char c = buf[idx];

            for (int i = 0; i < scalingFactors; i++)
                if (c == scaleStr[i])
                {
                    ctstr.strDelete(ref buf, idx, 1);
                    scale = scaleVal[i];
                    return;
                }
        }

        public static void DisplayConvertError(string messageBoxText, string parameterStr, string caption, Window parent)
        {
            // When parameterStr is given it is appended in parentheses, giving "text( name )".
            string buf = messageBoxText;
            if (parameterStr != null)
                buf += "( " + parameterStr + " )";

            // With a parent window the box is shown owned by that window; without one it is
            // unowned.
            if (parent == null)
                MessageBox.Show(buf, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
            else
            {
                MessageBoxResult result = MessageBox.Show(parent, buf, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        public bool IsSet(TConvertControlTest cct)
        {
            // Bitwise test against the flag set, so this is true when any bit of cct is present in
            // testControl.
            bool isSet = (testControl & cct) != 0;
            return isSet;
        }
    }

    public class TConvertIntControl : ConvertControl
    {
        public int lower;
        public int upper;
        public string parameterStr;

        public TConvertIntControl(int _lower, int _upper,
            TConvertControlTest _testControl,
            string _messageBoxText, string _parameterStr,
            string _caption)
        {
            lower = _lower;
            upper = _upper;
            testControl = _testControl;
            messageBoxText = _messageBoxText;
            parameterStr = _parameterStr;
            caption = _caption;
        }

        /// <summary>
        /// The tests run in a fixed order: at least lower, then at most upper, then strictly above
        /// lower. The first test that fails supplies the reason. With no flags set, every value
        /// passes and reason is null.
        /// </summary>
        private bool IsInRange(int val, out string reason)
        {
            if (IsSet(TConvertControlTest.CCTestGELower) && val < lower)
            {
                reason = "The value " + val + " is less than the supplied lower limit of " + lower + ".";
                return false;
            }
            if (IsSet(TConvertControlTest.CCTestLEUpper) && val > upper)
            {
                reason = "The value " + val + " is greater than the supplied upper limit of " + upper + ".";
                return false;
            }
            if (IsSet(TConvertControlTest.CCTestGTLower) && val <= lower)
            {
                reason = "The value " + val + " is less than or equal to the supplied lower limit of " + lower + ".";
                return false;
            }
            reason = null;
            return true;
        }

        /// <summary>
        /// On success the parsed value is written to value and true is returned. On failure value
        /// is set to 0, a warning is shown that combines messageBoxText and the reason, and false
        /// is returned.
        /// </summary>
        public bool ConvertAndValidateIntInRange(ref int value, string valueStr, Window parent)
        {
            int iValue;

            string reason = null;
            bool convertRetval = ctstr.strToInt(valueStr, out iValue);
            if (!convertRetval)
                reason = "The string , " + valueStr + ", is not an integer.";

            else
            {
                if (IsInRange(iValue, out reason))
                {
                    value = iValue;
                    return true;
                }
            }

            string buf = messageBoxText + " The integer is invalid. " + reason;

            ConvertControl.DisplayConvertError(buf, parameterStr, caption, parent);

            value = 0;
            return false;
        }

        /// <summary>
        /// Expects text such as "3-7" and returns 1 or 0 instead of a bool. Both halves are
        /// converted through ConvertAndValidateIntInRange, so each half gets the same range tests.
        /// A half that fails there shows its own warning, and then the pair's warning follows.
        /// </summary>
        public int ConvertAndValidateIntPairInRange(ref int value1, ref int value2, string valueStr, Window parent)
        {
            // Zero both outputs first, so that every early failure leaves them at 0 and not at the
            // caller's old values.
            value1 = 0;
            value2 = 0;

            ctstr.unpadLeading(ref valueStr, ' ');
            ctstr.unpadTrailing(ref valueStr, ' ');
            // return value is position of '-' or -1 on error.
            string reason;
            // Only the first '-' splits the pair. A leading '-' falls into the "no number to the
            // left" case, so the first value can't be written as a negative number.
            int dashIndex = ctstr.strIndex(valueStr, '-');
            if (dashIndex < 0)
                reason = "No '-' found in pair string.";

            else
            {
                int leftEnd = dashIndex - 1;
                if (leftEnd < 0)
                    reason = "No number in pair string to the left of the '-'.";

                else
                {
                    string value1Str = valueStr.Substring(0, dashIndex);
                    bool convertRetval = ConvertAndValidateIntInRange(ref value1, value1Str, parent);
                    if (!convertRetval)
                        reason = "String 1 of pair," + value1Str + ", is invalid - part of the pair " + valueStr + ".";
                    else
                    {
                        int rightStart = dashIndex + 1;
                        int rightEnd = ctstr.strLength(valueStr) - 1;
                        if (rightEnd < rightStart)
                            reason = "No number in pair string to the right of the '-'.";
                        else
                        {
                            // The inclusive end index is turned into a length; for "3-7",
                            // rightStart = rightEnd = 2, so length = 1.
                            int length = (rightEnd - rightStart) + 1;
                            string value2Str = valueStr.Substring(rightStart, length);

                            convertRetval = ConvertAndValidateIntInRange(ref value2, value2Str, parent);
                            if (!convertRetval)
                                reason = "String 2 of pair, " + value2Str + ", is invalid - part of the pair " + valueStr + ".";
                            else return 1;
                        }
                    }
                }
            }

            ConvertControl.DisplayConvertError(reason, null, caption, parent);
            return 0;
        }

        /// <summary>
        /// Validated integers are pushed onto values in order. Entries already in values count
        /// toward maxValues. Once the limit is reached, any remaining parsed integers are ignored
        /// without being checked. On a parse or range failure, values is flushed and false is
        /// returned.
        /// </summary>
        public bool ConvertAndValidateIntArrayInRange(ref TSimpleArray<int> values, string valueStr, int maxValues, Window parent)
        {
            int[] iValues;
            string reason = null;
            bool convertRetval = ctstr.strToIntArray(valueStr, out iValues);
            if (!convertRetval)
            {
                ConvertControl.DisplayConvertError(messageBoxText + ((parameterStr != null)? parameterStr : "") + " The integers are invalid.", null, caption, parent);
                values.Flush();
                return false;
            }
            foreach (int value in iValues)
            {
                bool inRangeRetval = IsInRange(value, out reason);
                if (!inRangeRetval)
                {
                    // fail
                    string buf = messageBoxText + ((parameterStr != null)? parameterStr : "") + " The integer is invalid. " + reason;

                    ConvertControl.DisplayConvertError(buf, null, caption, parent);

                    values.Flush();
                    return false;
                }
                values.Push(value);
                if (values.NumberOfEntries >= maxValues)
                    break;
            }
            return true;
        }
    }

    public class TConvertDoubleControl : ConvertControl
    {
        public double lower;
        public double upper;
        public string parameterStr;

        private TConvertControlScale scaleControl;

        public TConvertDoubleControl(
            double _lower,
            double _upper,
            TConvertControlTest _testControl,
            TConvertControlScale _scaleControl,
            string _messageBoxText,
            string _parameterStr,
            string _caption)
        {
            lower = _lower;
            upper = _upper;
            testControl = _testControl;
            scaleControl = _scaleControl;
            messageBoxText = _messageBoxText;
            parameterStr = _parameterStr;
            caption = _caption;
        }

        private bool IsInRange(double val, out string reason)
        {
            if (IsSet(TConvertControlTest.CCTestGELower) && val < lower)
            {
                reason = "The value " + val + " is less than the supplied lower limit of " + lower + ".";
                return false;
            }
            if (IsSet(TConvertControlTest.CCTestLEUpper) && val > upper)
            {
                reason = "The value " + val + " is greater than the supplied upper limit of " + upper + ".";
                return false;
            }
            if (IsSet(TConvertControlTest.CCTestGTLower) && val <= lower)
            {
                reason = "The value " + val + " is less than or equal to the supplied lower limit of " + lower + ".";
                return false;
            }
            reason = null;
            return true;
        }

        public bool ConvertAndValidateDoubleInRange(ref double value, string valueStr, Window parent)
        {
            double dValue;
            double scale = 1.0;
            // The scale suffix is stripped from a copy, so valueStr is never changed.
            string tempValueStr = string.Copy(valueStr);

            string reason = null;
            if (scaleControl == TConvertControlScale.CCScaleEnabled)
            {
                ConvertControl.RemoveScalingChar(ref tempValueStr, ref scale);
            }
            bool convertRetval = ctstr.strToDouble(tempValueStr, out dValue);
            if (!convertRetval)
                reason = "The string , " + tempValueStr + ", is not an double.";
            else
            {
                // The range test is applied to the scaled value. For example, "4.7k" with upper
                // 1000 gives 4700 and fails.
                if (IsInRange(dValue * scale, out reason))
                {
                    value = dValue * scale;
                    return true;
                }
            }

            string buf = messageBoxText + ((parameterStr != null) ? parameterStr : "") + " The double is invalid. " + reason;

            ConvertControl.DisplayConvertError(buf, null, caption, parent);

            value = 0.0;
            return false;
        }
    }
}
