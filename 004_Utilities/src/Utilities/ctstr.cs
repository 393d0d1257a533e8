/*
 * Static string helpers: null-tolerant length and substring, character-class tests, counting,
 * trimming, matching against a candidate list, and conversions among bools, numbers and hex text.
 * The parsers follow a TryParse style, returning success, and the scalar ones put 0 in the out
 * value on failure. Several editing methods both update a ref string and return it. The delimiter
 * set drives tokenizing in strToIntWithConsume and strToIntArray.
 */
using System;
using System.Windows;
using System.Globalization;



namespace Utilities
{
    public class ctstr
    {
        /* standardDelimeters are the 5 fundamental white space chars for tokenizing a string */
        public static char[] stdDelimeterCharArray = { ' ', '\t', '\n', '\f', '\r' };
        /// <summary>
        /// Holds the same delimiters as a string, for use with IsInString; keep it in step with the
        /// array.
        /// </summary>
        public static string stdDelimeterChars = " \t\n\f\r";
        public static string stdIntChars = "-0123456789";
        public static string stdUIntChars = "0123456789";
        /// <summary>
        /// Only uppercase E is listed, so strIsRealChar('e') is false; '+' is allowed here but not
        /// in stdIntChars.
        /// </summary>
        public static string stdRealChars = "-+0123456789.E";
        public static string stdHexChars = "ABCDEF0123456789abcdef";

        /* Bool conversions.   */
        public static int BoolToNumber(Boolean b)
        {
            return b ? 1 : 0;
        }
        public static string BoolToNumberStr(Boolean b)
        {
            return b ? "1" : "0";
        }

        public static Boolean BoolNumberStrToBool(string s)
        {
            int i;
            // Parsing allows surrounding whitespace and a sign, so " 1" and "+1" give true; "2",
            // "" and "abc" give false.
            return ctstr.strToInt(s, out i) && (i == 1);
        }
        public static Boolean BoolNumberToBool(int i)
        {
            return (i == 1);
        }

        /* .NET string utilities    */
        public static int strCompare(string left, string right, Boolean ignoreCase)
        {
            // The comparison is culture-sensitive; a null sorts before any string, and two nulls
            // compare equal.
            return String.Compare(left, right, ignoreCase);
        }
        public static string strReplace(string _currentStr, string _searchStr, string _newValue)
        {
            return _currentStr.Replace(_searchStr, _newValue);
        }
        public static string strCopy(string str)
        {
            return String.Copy(str);
        }

        public static string strDelete(ref string str, int loc, int chars)
        {
            // Throws if loc plus chars runs past the end; on success str itself holds the
            // shortened text.
            str = str.Remove(loc, chars);
            return str;
        }
        /*  Returns the ZERO BASED location in str of character ch, -1 if not found */
        public static int strIndex(string str, char ch)
        {
            return str.IndexOf(ch);
        }
        /*  Works for any of the characters in the char array.  Returns ZERO BASED index or -1 for not found. */
        public static int strIndex(string str, char[] chs)
        {
            // Gives the first position of any listed char; e.g. "a b\tc" with the delimiter array
            // gives 1.
            return str.IndexOfAny(chs);
        }
        public static int strIndex(string _target, string _seekStr)
        {
            return _target.IndexOf(_seekStr);
        }
        public static Boolean IsEmpty(string str)
        {
            // Null and "" count as empty; a string of only spaces does not.
            if (str != null && ctstr.strLength(str) > 0) return false;
            else return true;
        }

        /***********************/
        /* .... Test utilities */
        /***********************/
        public static Boolean IsInString(string str, char ch)
        {
            // Throws on a null str.
            int codeLoc = str.IndexOf(ch);
            return (codeLoc >= 0);
        }
        public static Boolean IsBinary(char c)
        {
            if (c == '0' || c == '1')
                return true;
            else return false;
        }
        public static Boolean IsBinary(string str)
        {
            // Null or empty gives false; "0101" gives true and "012" gives false.
            if (str != null)
            {
                int len = strLength(str);
                if (len >= 1)
                {
                    for (int loc = 0; loc < len; loc++)
                    {
                        if (!ctstr.IsBinary(str[loc]))
                            return false;
                    }
                    return true;
                }
            }
            return false;
        }
        public static Boolean IsHex(char c)
        {
            // Only ASCII ranges are accepted; other Unicode digits are not hex.
            if ((('0' <= c) && (c <= '9')) ||
                 (('a' <= c) && (c <= 'f')) ||
                 (('A' <= c) && (c <= 'F')))
                return true;
            else return false;
        }
        public static Boolean IsHex(string str, int maxLen)
        {
            if (str != null)
            {
                int len = strLength(str);
                // Only the first maxLen characters are checked, so "12G" with maxLen 2 is true; a
                // maxLen of 0 or less gives false.
                if (len > maxLen)
                    len = maxLen;
                if (len >= 1)
                {
                    for (int loc = 0; loc < len; loc++)
                        if (!ctstr.IsHex(str[loc]))
                            return false;
                    return true;
                }
            }
            return false;
        }


        /*////////////////
        //................ StrCount
        //
        // character count in string from 0 to end, or 
        // maxLen, whichever comes first.
        */
        public static int StrCount(string str, char c)
        {
            int len = strLength(str);
            // A null string has length 0, so the count is 0.
            return StrCount(str, c, len);
        }
        public static int StrCount(string str, char c, int maxLen)
        {
            int numOfChars = 0;

            if (str != null)
            {
                int len = strLength(str);
                // Example: "a,b,c" with ',' and maxLen 3 scans "a,b" and returns 1.
                len = Math.Min(len, maxLen);
                if (len >= 1)
                {
                    for (int loc = 0; loc < len; loc++)
                    {
                        if (str[loc] == c)
                            numOfChars++;
                    }
                }
            }
            return numOfChars;
        }



        public static Boolean strIsStandardDelimeter(char ch)
        {
            return IsInString(ctstr.stdDelimeterChars, ch);
        }

        public static Boolean strIsIntegerChar(char ch)
        {
            return IsInString(ctstr.stdIntChars, ch);
        }
        public static Boolean strIsRealChar(char ch)
        {
            return IsInString(ctstr.stdRealChars, ch);
        }

        public static int strLength(string str)
        {
            int len;
            if (str == null) return 0;
            else
            {
                len = str.Length;
                return len;
            };
        }

        public static string strSubString(string str, int startIndex)
        {
            string subStr;
            // Out-of-range starts return "" instead of throwing: ("abc", 3) and ("abc", -1) both
            // give "".
            if (startIndex < 0) return "";
            int len = strLength(str);
            if (startIndex >= len) return "";
            subStr = str.Substring(startIndex);
            return subStr;
        }

        /* string conversions for primitive Types */
        public static Boolean strToDouble(string str, out Double d)
        {
            double _dbl;
            // Float style takes exponents and a sign but no thousands separators; the null
            // provider means the current culture's decimal separator applies, so "1.5" fails where
            // that separator is a comma.
            Boolean parsed = Double.TryParse(str, System.Globalization.NumberStyles.Float, null, out _dbl);
            if (parsed)
            {
                d = _dbl;
                return true;
            }
            else
            {
                d = 0.0;
                return false;
            }
        }
        public static Boolean strToInt(string str, out Int32 i)
        {
            int _int;
            // Integer style allows surrounding whitespace and a leading sign but no decimal point;
            // values outside the Int32 range fail.
            Boolean parsed = Int32.TryParse(str, System.Globalization.NumberStyles.Integer, null, out _int);
            if (parsed)
            {
                i = _int;
                return true;
            }
            else
            {
                i = 0;
                return false;
            }
        }


        /*// strToIntWithConsume
        // Parses the string, without its leading delimiters, as a number.  On success
        // the string keeps only the part from the first delimiter on.
        */
        public static Boolean strToIntWithConsume(ref string str, out Int32 i)
        {
            // Leading delimiters are stripped from a copy first, and only the first token is
            // parsed, since Int32.TryParse fails on a string of several tokens.
            string trimedStr = str;
            string etchOutput =
                ctstr.unpadLeading(ref trimedStr, ctstr.stdDelimeterCharArray);

            // Example: "  12 34" trims to "12 34", tokenEnd is 2, 12 is parsed, and str becomes "
            // 34".
            int tokenEnd = ctstr.strIndex(trimedStr, ctstr.stdDelimeterCharArray);
            // Only the first token reaches strToInt, so "12abc 5" fails on "12abc" as a whole
            // rather than yielding 12.
            Boolean parsed =
                 ctstr.strToInt(tokenEnd < 0 ? trimedStr : trimedStr.Substring(0, tokenEnd), out i);

            if (parsed)
            {
                // The rest starts at the first delimiter after the number. If no delimiter
                // follows, -1 makes strSubString return "", consuming the whole string.
                str = ctstr.strSubString(trimedStr, tokenEnd);
            }
            // On failure str is left as it was, leading delimiters included.
            return parsed;
        }

        public static Boolean strToIntArray(string str, out Int32[] intArray)
        {
            Boolean success = false;
            // Adjacent delimiters yield empty tokens, which fail to parse and are skipped like any
            // non-numeric token: "1  x 2" gives {1, 2}.
            string[] tokenArray = str.Split(ctstr.stdDelimeterCharArray);

            TSimpleArray<Int32> numbers = TSimpleArraySupport.IntDefaultArray();
            foreach (string s in tokenArray)
            {
                Int32 int32;
                Boolean parsed = ctstr.strToInt(s, out int32);
                if (parsed)
                {
                    numbers.Add(int32);
                }
            }
            // If no token parses, the result is a null array and false.
            if (numbers.NumberOfEntries > 0)
            {
                Int32[] returnArray = new Int32[numbers.NumberOfEntries];

                numbers.CopyTo(returnArray);
                intArray = returnArray;
                success = true;
            }
            else
            {
                intArray = null;
                success = false;
            }
            return success;
        }


        /*********************/
        /* .... More utilities */
        /*********************/

        /*////////////////////////
        // unpadLeading / unpadTrailing
        //
        // Trim characters leading or trailing from string 
        //
        */
        public static string unpadLeading(ref string s, char ch)
        {
            // Each unpad overload both updates s and returns it; trimming stops at the first
            // character outside the set, so "xxab" with 'x' gives "ab".
            char[] trimChars = { ch };
            unpadLeading(ref s, trimChars);
            return s;
        }
        public static string unpadLeading(ref string s, char[] trimChars)
        {
            s = s.TrimStart(trimChars);
            return s;
        }
        public static string unpadLeading(ref string s, string trimChars)
        {
            char[] charArray = trimChars.ToCharArray();
            string trimUpToFirst =
                unpadLeading(ref s, charArray);
            return s;
        }
        public static string unpadTrailing(ref string s, char ch)
        {
            char[] trimChars = { ch };
            // Example: "ab  " with ' ' gives "ab", and s is updated as well.
            s = s.TrimEnd(trimChars);
            return s;
        }


        /*
        //..
        //  FindMatch
        //     returns -1 on failure to match str to a candidate, otherwise
        //     returns the ZERO based location of matched candidate.
        */
        public static int FindMatch(string str, string[] candidates, int numOfCandidates, Boolean ignoreCase)
        {
            int location;
            // Only the first numOfCandidates entries are compared and the first equal one wins; a
            // count larger than the array throws.
            for (location = 0; location < numOfCandidates; location++)
            {
                int compareCode = ctstr.strCompare(str, candidates[location], ignoreCase);
                if (compareCode == 0) return location;
            }
            return -1;
        }
        /* UintToHexStr - return 4 digit upper case radix 16 representation */
        public static string UintToHexStr(uint ui)
        {
            // The result has at least four digits, zero-padded: 255 gives "00FF" and 70000 gives
            // "11170".
            return ui.ToString("X4");
        }
        /* HexStrToUint - return the uint representation of a hex numeric string */
        public static uint HexStrToUint(string str)
        {
            // Takes bare hex digits with optional surrounding whitespace and no "0x" prefix, so
            // "ff" gives 255; bad text throws FormatException, and values beyond 32 bits throw
            // OverflowException.
            return uint.Parse(str, System.Globalization.NumberStyles.HexNumber);
        }
    }

}
