using System;
using System.Windows;
namespace Utilities
{
	//*********************** TAxisInfo() ***********************
	//***********************************************************
	//Class that defines  a axis and controls how a axis appears.
	//**********************************************************/
	public class TAxisInfo
	{
		public enum TAxisOrientation
		{ 
			horizontal, 
			vertical 
		};

		public enum TAxisType
		{
			linear, 
			logarithmic, 
			userStrings, 
			firstAxisType=linear, 
			lastAxisTypeForDialog=logarithmic, 
			lastAxisType=userStrings, 
			/// <summary>
			/// Counts the real types only; the first, last and count names are aliases that size
			/// the string tables below.
			/// </summary>
			numberOfAxisTypes=lastAxisType-firstAxisType+1
		};
		
		public const int defaultAxisInfoVersion = 100;
		public static readonly string[] axisTypeStr = 
			new string[(int)TAxisInfo.TAxisType.numberOfAxisTypes] 
				{ "linear", "logarithmic", ""};
		public static readonly string[] axisTypeStrForDialog = 
			new string[(int)TAxisInfo.TAxisType.lastAxisTypeForDialog+1] 
				{ "linear", "logarithmic"};
		public static readonly string defaultAxisTitle = "";
		public const int defaultMajorTics = 5;
		public const int defaultLinearMinorTics = 3;
		public const int defaultLogarithmicMinorTics = 8;
		public const TAxisType defaultAxisType = TAxisType.linear;
		public const int defaultAxisMinimum = 0;
		public const int defaultAxisMaximum = 0;
		public const bool defaultAutoScale = true;
		public const bool defaultAutoMajorTics = true;
		public const bool defaultAutoMinorTics = true;
		public const bool defaultDisplayMajorGrid = true;
		public const bool defaultDisplayMinorGrid = false;
		public const int defaultNumberPrecision = 4;
		public const int defaultLog10ForZeroMin = -79;
		public const int defaultMaxAutoLogDecades = 15;
							
		static private int[] linearTics = new int[10] { 4, 4, 4, 3, 4, 5, 3, 4, 4, 3 };

		public int axisInfoVersion;
		public string axisCaption;   //'x' or 'y'  1 character
		
		public string title;		 //displayed title of axis (for display only)
		public bool autoScale;       //<<<false if min and max are specified by user
		public double axisMinimum;
		public double axisMaximum;
		public bool autoMajorTics;  //true if user will not specify major tics
		public bool autoMinorTics;  //true if user will not specify minor tics
		public int majorTics;
		public int minorTics;
		public bool displayMajorGrid;
		public bool displayMinorGrid;
		public TAxisType axisType;
		public int numberPrecision;      //(for display only) number of digits to display.

		//non-saved fields (derived from saved fields)
		public bool dataMinMaxAreValid;  //<<<non-saved
		public double dataMin;
		public double dataMax;
		public double axisRange;         //(for display only) axisMaximum - axisMinimum
		public double axisValuePerMajorTic;
		public double axisValuePerMinorTic;
		public double axisLog10Minimum;  //(for display only)
		public double axisLog10Maximum;  //(for display only)
		public double axisLog10Range;    //(for display only)

		public TUserAxisInfo userAxisInfo;  //extra info (reserved expansion)

		public TAxisInfo()
		{
			InitializeOneData (defaultAxisInfoVersion,
				defaultAxisTitle, defaultAutoScale, defaultAxisMinimum, defaultAxisMaximum, defaultAutoMajorTics, defaultAutoMinorTics,
				defaultMajorTics, defaultLinearMinorTics, 
				defaultDisplayMajorGrid, defaultDisplayMinorGrid, defaultAxisType, defaultNumberPrecision,
				false, 0, 0, 0, 0, 0, 0, 0, 0, 
				null);

		}//end constructor

		public TAxisInfo(TAxisInfo a)
		{
			InitializeOneData (a.axisInfoVersion,
				string.Copy(a.title), a.autoScale, a.axisMinimum, a.axisMaximum,
				a.autoMajorTics, a.autoMinorTics,
				a.majorTics, a.minorTics, 
				a.displayMajorGrid, a.displayMinorGrid,
				a.axisType, a.numberPrecision,
				a.dataMinMaxAreValid, a.dataMin, a.dataMax,
				a.axisRange,a.axisValuePerMajorTic, a.axisValuePerMinorTic,
				a.axisLog10Minimum, a.axisLog10Maximum, a.axisLog10Range,
				a.userAxisInfo);
			axisCaption = a.axisCaption;
		}//end constructor

		public TAxisInfo(string _title, TAxisType _axisType)
		{
			InitializeOneData (defaultAxisInfoVersion,
				_title, //given
				defaultAutoScale, defaultAxisMinimum, defaultAxisMaximum, defaultAutoMajorTics, defaultAutoMinorTics, //no data range has been assigned yet
				defaultMajorTics, 
				defaultLinearMinorTics,
				defaultDisplayMajorGrid, defaultDisplayMinorGrid, //grids are on
				_axisType, //given
				defaultNumberPrecision, 
				false, 0, 0, //no data statistics have been computed yet
				0,0,0,0,0,0, //no axis values have been computed yet
				null); //no user axis information has been stored yet

		}//end constructor

		public virtual TAxisInfo CopyOf() { return new TAxisInfo(this); }

		private void InitializeOneData (int _axisInfoVersion,
			string _title, bool _autoScale, double _axisMinimum, double _axisMaximum, 
			bool _autoMajorTics, bool _autoMinorTics,
			int _majorTics, int _minorTics, 
			bool _displayMajorGrid, bool _displayMinorGrid, 
			TAxisType _axisType, int _numberPrecision,
			bool _dataMinMaxAreValid, double _dataMin, double _dataMax,
			double _axisRange, double _axisValuePerMajorTic, double _axisValuePerMinorTic,
			double _axisLog10Minimum, double _axisLog10Maximum, double _axisLog10Range,
			TUserAxisInfo _userAxisInfo)
		{
			axisInfoVersion = _axisInfoVersion;
			title = string.Copy (_title);
			autoScale = _autoScale;
			axisMinimum = _axisMinimum;
			axisMaximum = _axisMaximum;
			autoMajorTics = _autoMajorTics;
			autoMinorTics = _autoMinorTics;
			majorTics = _majorTics;
			minorTics = _minorTics;
			displayMajorGrid = _displayMajorGrid;
			displayMinorGrid = _displayMinorGrid;
			axisType = _axisType;
			numberPrecision = _numberPrecision;

			dataMinMaxAreValid = _dataMinMaxAreValid; //<<<non-saved
			dataMin = _dataMin;
			dataMax = _dataMax;
			axisRange = _axisRange;
			axisValuePerMajorTic = _axisValuePerMajorTic;
			axisValuePerMinorTic = _axisValuePerMinorTic;
			axisLog10Minimum = _axisLog10Minimum;
			axisLog10Maximum = _axisLog10Maximum;
			axisLog10Range = _axisLog10Range;

			// The user axis information is always copied or newly made, so it is never null and
			// never shared.
			userAxisInfo = (_userAxisInfo == null) ? 
				new TUserAxisInfo() : new TUserAxisInfo (_userAxisInfo);
						
		}//end InitializeOneData

		public TAxisType AxisType
		{
			get { return axisType; }
			set
			{
				axisType=value;
			}
		}//end AxisType

		public bool AutoScale
		{
			get { return autoScale; }
			set { autoScale=value; }
		}//end AutoScale

		public bool IsAutoScale { get { return autoScale; } }

		public bool DataMinMaxAreValid
		{
			get { return dataMinMaxAreValid; }
			set 
			{
				// With a user range the flag is left unchanged, so adding data does not mark a
				// fixed axis as needing a new range.
				if (!IsAutoScale) {}
				else dataMinMaxAreValid = value;
			}
		}//end DataMinMaxAreValid

		//**************************** TAxisInfo.Output() ***************************
		//***************************************************************************
		//
		//***************************************************************************
		public virtual void Output (ref ctostream os)
		{
			os.Output(axisInfoVersion);
			os.OutputLengthAndString(axisCaption);
			os.OutputLengthAndString(title);
			os.Output(autoScale);
			os.Output(axisMinimum);
			os.Output(axisMaximum);
			os.Output(autoMajorTics);
			os.Output(autoMinorTics);
			os.Output(majorTics);
			os.Output(minorTics);
			os.Output(displayMajorGrid);
			os.Output(displayMinorGrid);
			os.Output((int)axisType);
			os.Output(numberPrecision);	
			int k=0;
			// Ten zero integers are written after the known fields; Input reads the same ten back,
			// so both must change together.
			for (int m=1; m <= 10; m++) os.Output(k); //keep space for future expansion
		}//end TAxisInfo.Output()

		//*************************** TAxisInfo.Input() **************************
		//************************************************************************
		//
		//************************************************************************
		public virtual void Input (ref ctistream iStream)
		{
			int j;
			iStream.Input(out axisInfoVersion);
			iStream.InputLengthAndString(out axisCaption);
			iStream.InputLengthAndString(out title);
			iStream.Input(out autoScale);
			iStream.Input(out axisMinimum);
			iStream.Input(out axisMaximum);
			iStream.Input(out autoMajorTics);
			iStream.Input(out autoMinorTics);
			iStream.Input(out majorTics);
			iStream.Input(out minorTics);
			iStream.Input(out displayMajorGrid);
			iStream.Input(out displayMinorGrid);
			iStream.Input(out j); //readback integer

			// The stored integer is cast without a check, so an unknown value gives an enum value
			// outside the named ones.
			AxisType = (TAxisType)j;
			iStream.Input(out numberPrecision);
			//skip over fields reserved for expansion
			for (int k=1; k <= 10; k++) iStream.Input(out j);

			// A user-set range is rebuilt right after loading; autoscaled axes wait for data.
			if (autoScale==false) SetupAxisInfo(axisMinimum, axisMaximum);
      } //*************** end TAxisInfo.Input() *************************

		//*********************** TAxisInfo.IsInAxisRange() **********************
		//************************************************************************
		//
		//************************************************************************
		private bool IsInAxisRange (double value)
		{
			if (value>=axisMinimum && value<=axisMaximum) return true;
			else return false;
		}//end TAxisInfo.IsInAxisRange()
		
		//*********************** TAxisInfo.PercentOfAxisRange() ****************
		//***************************************************************************
		//
		//***************************************************************************
		public double PercentOfAxisRange (double value)
		{
			// Returns 0 until a setup has run, since axisRange and axisLog10Range may still be
			// zero.
			if (dataMinMaxAreValid == false) return 0;
			switch (axisType)
			{
				case TAxisType.linear:
				case TAxisType.userStrings:
					return (value - axisMinimum) / axisRange;

				case TAxisType.logarithmic:
					// Values at or below zero have no logarithm and are placed at the axis start.
					if (value <= 0) return 0;
					else return (Math.Log10(value) - axisLog10Minimum) / 
									axisLog10Range;
			}//end switch
			return 0;
		} //************* end TAxisInfo.PercentOfAxisRange() ******************
	
		
		//******************************* SetupLinearAxisInfo() *************************
		//**********************************************************************************
		//
		//**********************************************************************************
		public void SetupLinearAxisInfo (double minValue, double maxValue)
		{
			dataMinMaxAreValid = true;
			dataMin = minValue;
			dataMax = maxValue;

			axisMinimum = dataMin; //save the minimum value
			axisMaximum = dataMax; //save the maximum value
			axisRange = axisMaximum - axisMinimum;
			// A zero range would make Log10 return negative infinity, so a flat data set is
			// widened first.
			if (axisRange == 0)  //if no range, create sensible range
			{
				if (axisMinimum == 0)
				{
					// With all data at zero the axis is set to 0 to 1 in 4 tics and returns early,
					// since the rounding below is not needed.
					axisMaximum = 1; axisRange = 1; majorTics=4;
					axisValuePerMajorTic = axisRange / majorTics;
					axisValuePerMinorTic = axisValuePerMajorTic / (minorTics + 1);
					return;
				}
				// A nonzero flat value v becomes the range v to v+|v|; e.g. 5 becomes 5 to 10 and
				// -5 becomes -5 to 0.
				axisMaximum = axisMinimum + Math.Abs(axisMinimum);
				axisRange = axisMaximum - axisMinimum;
			}	

			const double toleranceDivisor = 10000.0;
			//The following formula must be based on the actual min and max regardless of length.
			double axisRange2 = axisRange - Math.Abs(axisRange) / toleranceDivisor; 
			double log10OfRange = Math.Log10 (axisRange); //converts to base 10 log
			double scaleFactor = Math.Floor (log10OfRange); //scaleFactor is a round power of 10
			double value = Math.Pow (10, scaleFactor); 
			double trialRange = value;
		   int i=1;
			// Steps up in whole powers of ten until the step count covers the range; e.g. range 37
			// gives value 10 and i 4, trialRange 40, and linearTics[4] gives 4 major tics of 10.
			while (axisRange2 > trialRange) {trialRange = trialRange + value; i=i+1;}
			// Seven steps would not split evenly into tics, so it is widened to eight steps; the
			// fallback to index 1 keeps linearTics[i] inside its ten entries.
			if (i == 7) { i = 8; trialRange = trialRange + value; }
			else if ((i < 1) || (i > 9)) { i = 1; }
			//Determine actual number of major tics to be used and axis range
			majorTics = linearTics[i]; axisRange = trialRange;

			if (IsAutoScale)
			{
				// The tolerances let data that sit just past a tic line stay inside the axis, so
				// rounding noise does not add a whole extra step.
				double dataMaxTol = dataMax - Math.Abs(dataMax) / toleranceDivisor;
				double dataMinTol = dataMin + Math.Abs(dataMin) / toleranceDivisor;
				// The minimum starts on a multiple of the power-of-ten step at or below dataMin;
				// e.g. dataMin 23 with value 10 gives 20.
				double min = Math.Floor(dataMin / value) * value;
				double step = axisRange / majorTics;

				while (dataMinTol < min) min = min - step;

				double max = min + axisRange;
				// Moving the window up a tic at a time keeps the width at axisRange, so the tic
				// count stays the same while the maximum is brought over dataMax.
				while (dataMaxTol > max) 
				{
					max = max + step; 
					min = max - axisRange;
				}
				// A window moved up past dataMin gets one more tic below, so both ends stay on it.
				if (dataMinTol < min) { min = min - step; majorTics = majorTics + 1; axisRange = axisRange + step; }

				axisMinimum = min;
				axisMaximum = max;
			}//end if (IsAutoScale)
			else axisMaximum = axisMinimum + axisRange;

			axisValuePerMajorTic = axisRange / majorTics;
			axisValuePerMinorTic = axisValuePerMajorTic / (minorTics + 1);

		}//end SetupLinearAxisInfo()

		//************************ SetupLogarithmicAxisInfo() ***********************
		//***************************************************************************
		//
		//***************************************************************************
		private void SetupLogarithmicAxisInfo (double minValue, double maxValue)
		{
			dataMinMaxAreValid = true;
			dataMin = minValue;
			dataMax = maxValue;

			//Assume major tics are decades
			//Setup values for major and minor tics.
			//Determine axis range.
			double min;
			double max;
			double log10Min = 0;
			double log10Max = 1;
			double log10Range = 1;

			//No user ranges, derive final range from dataMinAndMax.
			if (dataMin <= 0) log10Min = defaultLog10ForZeroMin;
			else 
			{
				min = Math.Log10 (dataMin);
				int minDecade = (int)min;
				// The cast cuts toward zero, so negative logs are moved down one decade; e.g.
				// dataMin 0.05 gives log -1.3, cast -1, decade -2. An exact power below one, such
				// as 0.1, stays on its own decade.
				if (min < minDecade) minDecade = minDecade - 1;
				log10Min = minDecade;
			} 

			if (dataMax <= 0) max = log10Min + 1;
			else
			{
				max = (int)Math.Log10 (dataMax);
				while (Math.Pow (10, max) < dataMax) max = max + 1;
			}

			log10Max = max;
			log10Range = log10Max - log10Min;
			// At most defaultMaxAutoLogDecades decades are shown, counted down from the top, so a
			// zero minimum does not stretch the axis over about 80 decades.
			if (log10Range > defaultMaxAutoLogDecades) 
				log10Min = (log10Max - defaultMaxAutoLogDecades);

			log10Range = log10Max - log10Min;
			// When the data lie inside one decade boundary, one decade is added so the range is
			// never zero.
			if (log10Range == 0)
			{
				log10Max = log10Max + 1;
				log10Range = 1;
			}

			axisLog10Minimum = log10Min;
			axisLog10Maximum = log10Max;			
			axisLog10Range = log10Range;

			// Each decade has eight minor tics, one for each of 2 to 9, to match
			// TGraphInfo.logMinor.
			minorTics = defaultLogarithmicMinorTics;
			// One major tic per decade, rounded to the nearest whole number.
			double temp = log10Range + 0.5;
			majorTics = (int)temp; 
			if (majorTics <= 0) //if no range, create sensible range
			{
				majorTics = 1;
			}

			axisMinimum = Math.Pow (10, log10Min);
			axisMaximum = Math.Pow (10, log10Max);
			axisRange = axisMaximum - axisMinimum;

			axisValuePerMajorTic = axisRange / majorTics;
			axisValuePerMinorTic = axisValuePerMajorTic / (minorTics + 1);
		}//end SetupLogarithmicAxisInfo()

		public void SetupAxisInfo (double minValue, double maxValue)
		{
			switch (axisType)
			{
				case TAxisType.linear:
				case TAxisType.userStrings:
					SetupLinearAxisInfo (minValue, maxValue); 
					break;

				case TAxisType.logarithmic:
					SetupLogarithmicAxisInfo (minValue, maxValue);
					break;
			}//end switch
			if (majorTics <= 0) majorTics = 1; //if no range, create sensible range
		}//end SetupAxisInfo()
	} //*********************** end TAxisInfo() ********************************
} //Utilities
