/*
 * Holds a file version as an integer in hundredths and formats it as a string with two decimals.
 */
using System.Windows;
using Utilities;

namespace DrawToolsLib
{
    public  class TVersionNumber
    {
        int number;		//Variable to hold file version number
        const string NumberFormat = "F2";
        //Constructor
        //=========================================
        public TVersionNumber(int _number)
        {
            Number = _number;
        }

        public TVersionNumber(TVersionNumber _version)
        {
            this.Number = _version.Number;
        }
        //===========================================
        public int Number
        {
            get { return number; }
            set { number = value; }
        }
        public string NumberStr 
        {
            get
            {
                // Example: 202 becomes 2.02. F2 formats with the current culture, so the decimal
                // separator can differ between systems.
                double number = Number / 100.0;
                string ret_numberStr = number.ToString(NumberFormat);
                return ret_numberStr;
            }
        }
    }
}
