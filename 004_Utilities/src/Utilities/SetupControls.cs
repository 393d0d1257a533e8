/*
 * Defines option flags for checking a control's value against lower and upper bounds, and a
 * scaling on/off switch.
 */
using System.Windows;
using System.Windows.Controls;

namespace Utilities
{
	public enum TConvertControlTest
	{
		CCTestNeither=0, 
		CCTestGELower=1, 
		CCTestLEUpper=2, 
		CCTestBoth=3, 
		CCTestGTLower=4, 
		CCSetZeroToEmptyStr = 8
	} //end TConvertControlTest

	public enum TConvertControlScale
	{
		CCScaleDisabled=0, 
		CCScaleEnabled=1
	} //end TConvertControlScale
} //Utilities
