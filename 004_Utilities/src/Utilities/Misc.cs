/*
 * Holds two plot-data containers: a line, made of a type code and parallel x and y arrays of
 * doubles, and a user axis, made of a list of tick labels with their positions. TLineInfo keeps
 * its two arrays the same length by changing both together on every push, pop and flush. The copy
 * constructors build new arrays from the source rather than reusing its arrays, and axis ticks are
 * duplicated one at a time.
 */
using System.Windows;

namespace Utilities
{
	/// <summary>
	/// Line information, including type and points
	/// </summary>
	public class TLineInfo
	{
		public enum TLineType 	{ line = 0, defaultLineType = 0 };
		TLineType				_lineType;
		public	TSimpleArray<double>	xValue;
		public	TSimpleArray<double>	yValue;

		public static readonly TLineInfo	nilLineInfo = new TLineInfo ();
	
		public TLineInfo () 
		{
			_lineType	= TLineType.line;
			xValue		= TSimpleArraySupport.DoubleDefaultArray ();
			yValue		= TSimpleArraySupport.DoubleDefaultArray ();
		}

		public TLineInfo (TLineInfo t) 
		{
			_lineType	= t._lineType;
			xValue		= new TSimpleArray<double> (t.xValue);
			yValue		= new TSimpleArray<double> (t.yValue);
		}

		public TLineInfo (TLineType _lineType) 
		{
			this._lineType	= _lineType;
			xValue			= TSimpleArraySupport.DoubleDefaultArray ();
			yValue			= TSimpleArraySupport.DoubleDefaultArray ();
		}

		/// <summary>
		/// Duplicate
		/// </summary>
		public virtual TLineInfo CopyOf ()
		{ return new TLineInfo (this); }

		/// <summary>
		/// Counts only xValue; this holds because AddPoint, DeleteLastPoint and Flush always change
		/// both arrays together.
		/// </summary>
		public int NumberOfPoints
		{	get
			{	return xValue.NumberOfEntries; }
		}

		public int LastIndex
		{	get
			{	return xValue.LastIndex; }
		}

		/// <summary>
		/// Writes the type code and then ten zero ints, eleven in all. Input reads the same eleven
		/// values in the same order, so the two methods must change together. Points are not
		/// written.
		/// </summary>
		public virtual void Output (ref ctostream oStream)
		{
			oStream.Output ((int) _lineType);
			int i	= 0;
			for (int j = 1; j <= 10; j ++) oStream.Output (i);
		}

		/// <summary>
		/// The ten trailing ints are read and discarded.
		/// </summary>
		public virtual void Input (ref ctistream iStream)
		{
			int i;
			iStream.Input (out i);	_lineType	= (TLineType) i;
			int j;
			for (int k = 1; k <= 10; k ++) iStream.Input (out j);
		}

		/// <summary>
		/// The index is checked against xValue only. An out-of-range index gives (0, 0) instead of
		/// failing.
		/// </summary>
		public void GetPoint (int pointIndex, ref double x, ref double y)
		{
			if (xValue.IsInIndexRange (pointIndex))
			{	x	= xValue [pointIndex];	y	= yValue [pointIndex];	}
			else
			{	x	= 0;	y	= 0;	}
		}

		public void AddPoint (double x, double y)
		{	xValue.Push (x);		yValue.Push (y);	}

		/// <summary>
		/// An out-of-range index is silently ignored.
		/// </summary>
		public void UpdatePoint (int pointIndex, double x, double y)
		{
			if (xValue.IsInIndexRange (pointIndex))
			{	xValue [pointIndex]	= x;	yValue [pointIndex]	= y;	}
		}

		public void DeleteLastPoint ()
		{	xValue.Pop ();	yValue.Pop ();	}

		public void Flush ()
		{	xValue.Flush ();	yValue.Flush ();	}
	}

	/// <summary>
	/// User ticks
	/// </summary>
	public struct TUserTicInfo
	{
		public	string	str;
		public	double	strLocation;

		public static TUserTicInfo	nilUserTicInfo = new TUserTicInfo ();

		public TUserTicInfo (TUserTicInfo t)
		{
			// string.Copy throws on null, so the source tick must have a label.
			str			= string.Copy (t.str);
			strLocation	= t.strLocation;
		}

		public TUserTicInfo (string _str, double _strLocation)
		{
			str			= string.Copy (_str);
			strLocation	= _strLocation;
		}
	}

	/// <summary>
	/// User axis
	/// </summary>
	public class TUserAxisInfo
	{
		public	TSimpleArray<TUserTicInfo>		info;

		public TUserAxisInfo ()
		{	info	= new TSimpleArray<TUserTicInfo> (0, TUserTicInfo.nilUserTicInfo, true, null);	}

		public TUserAxisInfo (TUserAxisInfo t)
		{
			info	= new TSimpleArray<TUserTicInfo> (0, TUserTicInfo.nilUserTicInfo, true, null);
			// Walks FirstIndex through LastIndex inclusive and copies each tick through its copy
			// constructor.
			for (int i = t.info.FirstIndex; i <= t.info.LastIndex; i ++)
			{
				TUserTicInfo	v	= t.info [i];
				TUserTicInfo	v1	= new TUserTicInfo (v);
				info.Push (v1);
			}
		}

		public int NumberOfTics
		{	get
			{	return info.NumberOfEntries; }
		}

		public void AddTic (string _str, double _pos)
		{	TUserTicInfo	t	= new TUserTicInfo (_str, _pos);	info.Push (t);	}

		public void Reset ()
		{	info.Flush ();	}
	}
}
