/*
 * Holds the model of a graph: a title, an x and a y axis description, and an indexed array of
 * lines of (x, y) points, plus a WPF converter that rounds a bound double to a clamped integer.
 * Point calls go through TGraphInfo to the chosen TLineInfo; adding, deleting or flushing points
 * also marks both axes' data range invalid, so SetupAxisInfo should run before drawing to rescale
 * autoscaled axes from the union of all lines. Output and Input handle the title, ten padding
 * integers and both axes in the same order. Static helpers give log-spaced values and the two end
 * points of a tic mark.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Utilities
{
    //********************* DoubleToIntegerConverter() ***********************
    //************************************************************************
    //Class that converts from double to integer and limits the result to a 
    //specified Min/Max range.
    //************************************************************************/
    [ValueConversion(typeof(double), typeof(decimal))]
    public class DoubleToIntegerConverter : IValueConverter
    {
       /// <summary>
       /// The limits start at the full int range, so nothing is clamped until Min or Max is set.
       /// </summary>
       private int min = int.MinValue;
       private int max = int.MaxValue;

       public int Min
       {
          get { return min; }
          set { min = value; }
       }//end Min

       public int Max
       {
          get { return max; }
          set { max = value; }
       }//end Max

     public object Convert (object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
     {
        int intVal;
        // Rounds by adding 0.5 and truncating toward zero: 2.5 gives 3 and 2.4 gives 2, but -2.7
        // gives -2.2 and so -2. The value must be a boxed double for this cast to succeed.
        intVal = (int)((double)value + 0.5);
        // Min is applied before Max, so if Min is above Max the result is Max; with Min 10, Max 5
        // and input 7, the value becomes 10 and then 5.
        if (intVal < min) //Limit to lowest value
        {
           intVal = min;
        }
        if (intVal > max) //Limit to highest value
        {
           intVal = max;
        }
        return intVal; //Return integer value that will be bound to the source.
     }//end Convert()

     public object ConvertBack (object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
     {
        // The conversion is one-way; nothing is converted back to the source.
        return null;
     }//end ConvertBack()
    }//end DoubleToIntegerConverter()

    //******************* End of DoubleToIntegerConverter() ******************
    //************************************************************************


    //*********************** TGraphInfo() ***********************
	//***********************************************************
	//Class that defines all facets of a graph (points, lines, scales, etc.)..
	//**********************************************************/
	public class TGraphInfo
	{
		/// <summary>
		/// Positions of 1 through 10 within one decade as fractions of the decade's width, from 0
		/// up to 1 (log10(2) is about 0.301).
		/// </summary>
		public static readonly double[] logMinor = { 0,
			Math.Log10 (2), Math.Log10 (3), Math.Log10 (4), Math.Log10 (5),
			Math.Log10 (6), Math.Log10 (7), Math.Log10 (8), Math.Log10 (9), 1 };

		public static readonly string defaultGraphTitle = "";
		public static readonly TAxisInfo defaultAxisInfo = new TAxisInfo();
		private const int full = 1;//index where upper half appears in enums of each type (for legend)
		/// <summary>
		/// Tic lengths are offsets added to axis points, so they share the points' units;
		/// majorTicLength also sets how many padding integers Output writes and Input skips.
		/// </summary>
		public const int majorTicLength = 10;
		public const int minorTicLength = 6;

		private string graphTitle;
		private TAxisInfo xAxisInfo;
		private TAxisInfo yAxisInfo;
		private TSimpleArray<TLineInfo> lineArray;

		public TGraphInfo()
		{
			Title = string.Copy (defaultGraphTitle);
			XAxisInfo = new TAxisInfo (defaultAxisInfo);
			YAxisInfo = new TAxisInfo (defaultAxisInfo);
			// The array starts empty with nilLineInfo as its initial value; SetupBasicBlueRedLines
			// then adds the first line.
			LineArray = new TSimpleArray<TLineInfo> (0, TLineInfo.nilLineInfo, false, null);
			SetupBasicBlueRedLines();
		}//end constructor

		/// <summary>
		/// Deep copy: the axes and every line are copied through their copy constructors, so the
		/// two graphs share no line or axis objects.
		/// </summary>
		public TGraphInfo (TGraphInfo g)
		{
			Title = string.Copy (g.Title);
			XAxisInfo = new TAxisInfo (g.XAxisInfo);
			YAxisInfo = new TAxisInfo (g.YAxisInfo);
			LineArray = new TSimpleArray<TLineInfo> 
				(0, g.LineArray.InitialValue, g.LineArray.IsValueType, g.LineArray.CompareFunction);
			for (int i = g.LineArray.FirstIndex; i <= g.LineArray.LastIndex; i++)
			{
				TLineInfo t1 = g.LineArray[i];
				TLineInfo t2 = new TLineInfo (t1);
				LineArray.Push (t2);
			}
		}//end constructor

		public TGraphInfo (string _title, TAxisInfo _xAxisInfo, TAxisInfo _yAxisInfo)
		{
			Title = string.Copy (_title);
			// The given axes are copied, so later changes here do not reach the caller's objects.
			XAxisInfo = new TAxisInfo (_xAxisInfo);
			YAxisInfo = new TAxisInfo (_yAxisInfo);
			//no data yet, so autoscaled axes are set up again from this graph's points
			XAxisInfo.DataMinMaxAreValid = false;
			YAxisInfo.DataMinMaxAreValid = false;
			LineArray = new TSimpleArray<TLineInfo> (0, TLineInfo.nilLineInfo, false, null);
			SetupBasicBlueRedLines();
		}//end constructor

		public virtual TGraphInfo CopyOf() { return new TGraphInfo (this); }

		//*************************** SetupBasicBlueRedLines() **********************
		//***************************************************************************
		//
		//***************************************************************************
		void SetupBasicBlueRedLines()
		{
			// The loop runs once, so a new graph holds exactly one line of type line.
			for (int i = 1; i <= 1; i++)
			{
				TLineInfo t1 = new TLineInfo (TLineInfo.TLineType.line);
				LineArray.Push (t1);
			}
		} //end SetupBasicBlueRedLines()

		public string Title
		{
			get { return graphTitle; }
			set { graphTitle=value; }
		}

		public TAxisInfo XAxisInfo
		{
			get { return xAxisInfo; }
			set { xAxisInfo=value; }
		}

		public TAxisInfo YAxisInfo
		{
			get { return yAxisInfo; }
			set { yAxisInfo=value; }
		}

		public TSimpleArray<TLineInfo> LineArray
		{
			get { return lineArray; }
			set { lineArray = value; }
		}
		
		public bool AxisAreValid
		{
			get
			{
				// True only when both axes have a valid data range, as set by SetupAxisInfo and
				// cleared by point edits.
				if (XAxisInfo.dataMinMaxAreValid && YAxisInfo.dataMinMaxAreValid)
					return true;
				return false;
			}
		}

		//***************************** TGraphInfo.Output() **********************
		//************************************************************************
		//
		//************************************************************************
		public virtual void Output (ref ctostream oStream)
		{
			oStream.OutputLengthAndString (Title);
			// Ten zero integers follow the title; Input reads and discards the same count, so the
			// two loops must stay equal.
			for (int i=1; i <= majorTicLength; i++) oStream.Output (0); 
			oStream.OutputNewLine();
			XAxisInfo.Output (ref oStream);
			oStream.OutputNewLine();
			YAxisInfo.Output (ref oStream);
			oStream.OutputNewLine();
		}//end TGraphInfo.Output()

		//****************** TGraphInfo.Input() **************************
		//********************************************************************
		//
		//********************************************************************
		public void Input (ref ctistream iStream)
		{
			int t;
			string temp;
			iStream.InputLengthAndString (out temp);
			Title = temp;
			for (int i=1; i <= majorTicLength; i++) iStream.Input (out t); 
			// Each axis is read into its existing object; line points are neither written nor read
			// by this pair.
			XAxisInfo.Input (ref iStream);
			YAxisInfo.Input (ref iStream);
		} //**************** end TGraphInfo.Input() ***********************


		public int NumberOfPoints (int lineIndex)
		{
			int ret = 0;
			// An index outside the array gives 0 instead of failing.
			if (LineArray.IsInIndexRange (lineIndex)) 
			{
				TLineInfo t = LineArray[lineIndex];
				ret = t.NumberOfPoints;
			}
			return ret;
		}//end NumberOfPoints

		public int LastIndex (int lineIndex)
		{
			int ret = 0;
			if (LineArray.IsInIndexRange (lineIndex)) 
			{
				TLineInfo t = LineArray[lineIndex];
				ret = t.LastIndex;
			}
			return ret;
		}//end LastIndex()

		//**************************** GetPoint() *********************************
		//*************************************************************************
		//
		//*************************************************************************
		public void GetPoint (int lineIndex, int pointIndex, ref double  x, ref double y)
		{
			if (LineArray.IsInIndexRange (lineIndex))
			{
				TLineInfo t = LineArray[lineIndex];
				t.GetPoint (pointIndex, ref x, ref y); 
			} else { x=0; y=0; }
		}//end GetPoint

		//**************************** AddPoint() ***************************************
		//*******************************************************************************
		//
		//*******************************************************************************
		public void AddPoint (int lineIndex, double x, double y)
		{
			if (lineIndex >= LineArray.FirstIndex)
			{
				//First create any lines that have not been created.
				if (lineIndex > LineArray.LastIndex)
				{
					int maxLine = LineArray.LastIndex;
					for (int i=maxLine+1; i <= lineIndex; i++)
					{
						TLineInfo t1 = new TLineInfo (TLineInfo.TLineType.line);
						LineArray.Push (t1);
					}
				}
				TLineInfo t = LineArray[lineIndex];
				t.AddPoint (x, y);
				//new points added, need to revalidate axis min and max data
				XAxisInfo.DataMinMaxAreValid = false;
				YAxisInfo.DataMinMaxAreValid = false;
			}
		}//end AddPoint()

		//*************************** UpdatePoint() ***************************
		//*********************************************************************
		//
		//*********************************************************************
		public void UpdatePoint (int lineIndex, int pointIndex, double x, double y)
		{
			// Unlike AddPoint, an update leaves the axis range flags as they were.
			if (LineArray.IsInIndexRange (lineIndex))
			{
				TLineInfo t = LineArray[lineIndex];
				t.UpdatePoint (pointIndex, x, y);
			}
		}//end UpdatePoint()
      
		//*********************** DeleteLastPoint() ************************************
		//******************************************************************************
		//
		//******************************************************************************
		public void DeleteLastPoint (int lineIndex)
		{
			// An out-of-range line index does nothing and leaves the axis flags unchanged.
			if (lineIndex < LineArray.FirstIndex || lineIndex > LineArray.LastIndex) return;
			TLineInfo t = LineArray[lineIndex];
			t.DeleteLastPoint();
			//need to revalidate axis min and max data
			XAxisInfo.DataMinMaxAreValid = false;
			YAxisInfo.DataMinMaxAreValid = false;
		}//end DeleteLastPoint()

		//************************** Flush() ******************************
		//*****************************************************************
		//
		//*****************************************************************
		public void Flush()
		{
			for (int i = LineArray.FirstIndex; i <= LineArray.LastIndex; i++)
			{
				TLineInfo t = LineArray[i];
				t.Flush();
			}
			// After emptying every line, both axes need a new data range.
			XAxisInfo.DataMinMaxAreValid = false;
			YAxisInfo.DataMinMaxAreValid = false;
		} //************ TGraphInfo.Flush() ************

		/// <summary>
		/// Returns 10 raised to index/valuesPerDecade + index0Log and advances index by one, so
		/// repeated calls walk the sequence. With index 3, index0Log 0 and 10 values per decade it
		/// returns about 1.995 and leaves index at 4.
		/// </summary>
		public static double GenerateLogSpacedValue (ref int index, 
												double index0Log, int valuesPerDecade)
		{
			double ret;
			double temp = (index / (double)valuesPerDecade) + index0Log;

			// A negative exponent is computed as the reciprocal of a positive power.
			if (temp < 0) ret = 1 / Math.Pow (10, -temp);
			else if (temp > 0) ret = Math.Pow (10, temp);
			else ret = 1;
			index++;
			return ret;
		}//end GenerateLogSpacedValue


		//**************************** SetupAxisInfo() **********************
		//*******************************************************************
		//
		//*******************************************************************
		public void SetupAxisInfo()
		{
			// Only autoscaled axes are rescaled. The x range is the union of each line's minimum
			// and maximum; with no lines it stays 0 to 0, which the axis turns into 0 to 1.
			if (XAxisInfo.IsAutoScale)
			{
				double dataMin = 0;
				double dataMax = 0;
				for (int i = LineArray.FirstIndex; i <= LineArray.LastIndex; i++)
				{
					TLineInfo t = LineArray[i];
					double currentMin = t.xValue.Min();
					double currentMax = t.xValue.Max();
					// The first line seeds the range so the starting zeros are not counted as
					// data.
					if (i == LineArray.FirstIndex) { dataMin = currentMin; dataMax = currentMax; }
					else {
						if (currentMin < dataMin) dataMin = currentMin;
						if (currentMax > dataMax) dataMax = currentMax;
					}
				}
				// Setting up the axis also marks its data range valid again.
				XAxisInfo.SetupAxisInfo (dataMin, dataMax);
			}

			if (YAxisInfo.IsAutoScale)
			{
				double dataMin = 0;
				double dataMax = 0;
				for (int i = LineArray.FirstIndex; i <= LineArray.LastIndex; i++)
				{
					TLineInfo t = LineArray[i];
					double currentMin = t.yValue.Min();
					double currentMax = t.yValue.Max();
					if (i == LineArray.FirstIndex) { dataMin = currentMin; dataMax = currentMax; }
					else {
						if (currentMin < dataMin) dataMin = currentMin;
						if (currentMax > dataMax) dataMax = currentMax;
					}
				}
				YAxisInfo.SetupAxisInfo (dataMin, dataMax);
			}
		}//end SetupAxisInfo()

		
		//*************************** DrawMajorTic() ***************************
		//**********************************************************************
		//
		//**********************************************************************
		public static void DrawMajorTic (int i, int majorTics, TAxisInfo.TAxisOrientation orientation,
								double distancePercent, double pixelRange,
   							Point axisStart, Point axisEnd, double majorTicLength,
								ref Point[] pts)
		{
			// The tic sits distancePercent of pixelRange along the axis from axisStart; the last
			// tic, where i equals majorTics, is put exactly on axisEnd. With axisStart (50, 300),
			// pixelRange 400 and distancePercent 0.25 on a horizontal axis, it runs from (150,
			// 300) to (150, 310).
			Point start, end;

			if (orientation == TAxisInfo.TAxisOrientation.horizontal)
			{
				start = new Point (i < majorTics ? axisStart.X + distancePercent * pixelRange : 
														axisEnd.X, axisStart.Y);
				end = new Point (start.X, start.Y + majorTicLength);
			}
			else //vertical
			{
				// Vertical axes grow upward, so the offset is subtracted from Y and the tic
				// extends to the left.
				start = new Point (axisStart.X, i < majorTics ? axisStart.Y - distancePercent * 
																pixelRange : axisEnd.Y);
				end = new Point (start.X - majorTicLength, start.Y);
			}
			Point[] pt = { start, end };
			// The result is handed back as a new two-point array through pts.
			pts = pt ;
		}//end DrawMajorTic

		//*************************** DrawMinorTic() ***************************
		//**********************************************************************
		//
		//**********************************************************************
		public static void DrawMinorTic (double distancePercent, double pixelRange, 
									Point axisStart, TAxisInfo.TAxisOrientation orientation, ref Point[] pts)
		{
			// Same placement as a major tic but without the snap to the axis end, using the
			// constant minor length.
			Point start, end;

			if (orientation == TAxisInfo.TAxisOrientation.horizontal)
			{
				start = new Point (axisStart.X + distancePercent * pixelRange, axisStart.Y);
				end = new Point (start.X, start.Y + minorTicLength);
			}
			else //vertical
			{
				start = new Point (axisStart.X, axisStart.Y - distancePercent * pixelRange);
				end = new Point (start.X - minorTicLength, start.Y);
			}
			Point[] pt = { start, end };
			pts = pt;
		}//end DrawMinorTic
	} //*********************** end TGraphInfo() ********************************
} //Utilities
