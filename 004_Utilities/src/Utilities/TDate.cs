#region Using

using System;

#endregion

namespace Utilities
{
	public class TDate
	{
		public enum HowToPrint
		{
			Normal,
			Terse,
			Numbers,
			EuropeanNumbers,
			European
		}

		#region Static and Readonly Fields

		private const int JulnumOffset = 2415386;
		private static readonly int[] daysPerMonth = {31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31};
		private static readonly int[] firstDayOfMonth = {1, 32, 60, 91, 121, 152, 182, 213, 244, 274, 305, 335};
		private static readonly string[] monthNames = {"January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December"};
		private static readonly string[] abrevMonthNames = {"Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec"};
		private static readonly string[] dayNames = {"Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday"};
		private static readonly string[] abrevDayNames = {"Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun"};

		#endregion

		#region Private Fields

		/// <summary>
		/// Day number as produced by Jday; 0 marks an invalid date.
		/// </summary>
		private int julnum;

		#endregion

		#region Constructors and Destructor

		public TDate(){ SetToCurrentDate(); }
		public TDate(int julianDate){ Julnum = julianDate; }
		public TDate(TDate dt) { Julnum = dt.Julnum; }
		/// <summary>
		/// day counts from 1 within the year, so day 1 of 2000 is the Julnum of 1 January 2000.
		/// Year 0 counts from JulnumOffset instead.
		/// </summary>
		public TDate(int day, int year){
			if(year!=0)
				Julnum = Jday(12, 31, year-1) + day;
			else
				Julnum = JulnumOffset + day;
		}
		public TDate(int day, string monthName, int year){ Julnum = Jday(IndexOfMonth(monthName), day, year); }
		public TDate(int day, int month, int year){ Julnum = Jday(month, day, year); }
		public TDate(DateTime dt){ Julnum = Jday(dt.Month, dt.Day, dt.Year); }

		#endregion

		#region Public Properties

		public int DayInYear
		{
			get
			{
				// Day number of the last day of the previous year, so 1 January gives 1.
				int tmpDate = Jday(12, 31, Year - 1);
				return Julnum - tmpDate;
			}
		}

		public static TDate Today => new TDate();

		public int DayOfMonth
		{
			get
			{
				int tMonth, tDay, tYr;
				Mdy(out tMonth, out tDay, out tYr);
				return tDay;
			}
		}

		public int Hash => Julnum;

		public bool IsLeapYear => IsLeap(Year);

		public int Julnum { get => julnum; set => julnum = value; }

		public int Month
		{
			get
			{
				int tMonth, tDay, tYr;
				Mdy(out tMonth, out tDay, out tYr);
				return tMonth;
			}
		}

		public int WeekDay
		{
			get
			{
				// Gives 1 for Monday through 7 for Sunday; Julnum 2451605 (1 March 2000) gives 3.
				return ((Julnum + 1) % 7 + 6) % 7 + 1;
			}
		}

		public int Year
		{
			get
			{
				int tMonth, tDay, tYr;
				Mdy(out tMonth, out tDay, out tYr);
				return tYr;
			}
		}

		#endregion

		#region Public Methods

		public void SetToCurrentDate()
		{
			DateTime now = DateTime.Now;
			Julnum = Jday(now.Month, now.Day, now.Year);
		}

		public void InitFromYYYY_MM_DD(string str)
		{
			// Reads digits at fixed positions 0-3, 5-6 and 8-9 and ignores the separators, so str
			// needs at least ten characters.
			int year = (str[0] - '0') * 1000 + (str[1] - '0') * 100 + (str[2] - '0') * 10 + (str[3] - '0');
			int month = (str[5] - '0') * 10 + (str[6] - '0');
			int day = (str[8] - '0') * 10 + (str[9] - '0');
			// do simple error checking
			if (!(year >= 1900 && year <= 3000)) year = 1901;
			if (!(month >= 1 && month <= 12)) month = 1;
			// A day that passes this range check but not DayIsWithinMonth, such as 31 in April,
			// makes Jday return 0.
			if (!(day >= 1 && day <= 31)) day = 1;
			Julnum = Jday(month, day, year);
		}

		public int CompareTo(TDate d)
		{
			if (Julnum < d.Julnum) return -1;
			if (Julnum > d.Julnum) return 1;
			return 0;
		}

		public override bool Equals(Object obj)
		{
			TDate d = obj as TDate;
			return !ReferenceEquals(d, null) && Julnum == d.Julnum;
		}

		public int FirstDayOfMonth() { return FirstDayOfMonth(Month); }

		public int FirstDayOfMonth(int month)
		{
			int v;
			if (!IsMonthValid(month)) return 0;
			v = firstDayOfMonth[month - 1];
			// Uses this date's year, not the one month belongs to; March in a leap year gives 61.
			if (month > 2 && IsLeapYear) v += 1;
			return v;
		}

		public override int GetHashCode() { return Hash; }

		public bool IsBetween(TDate d1, TDate d2) { return (Julnum >= d1.Julnum && Julnum <= d2.Julnum); }

		public bool IsValid() { return Julnum > 0; }

		public TDate Max(TDate dt) { return new TDate(dt.Julnum > Julnum ? dt : this); }

		/// <summary>
		/// Inverse of Jday. The months come out March-based and are shifted back to 1..12, moving
		/// January and February into the next year.
		/// </summary>
		public void Mdy(out int m, out int D, out int y)
		{
			int day = Julnum - 1721119;
			y = ((day << 2) - 1) / 146097;
			day = ((day << 2) - 1) - (146097 * y);
			int tmp = day >> 2;
			day = ((tmp << 2) + 3) / 1461;
			tmp = (tmp << 2) + 3 - 1461 * day;
			tmp = (tmp + 4) >> 2;
			m = (5 * tmp - 3) / 153;
			tmp = 5 * tmp - 3 - 153 * m;
			D = (tmp + 5) / 5;
			y = 100 * y + day;
			if (m < 10) m = m + 3;
			else
			{
				m = m - 9;
				y = y + 1;
			}
		}

		public TDate Min(TDate dt)
		{
			return new TDate(dt.Julnum < Julnum ? dt : this);
		}

		public string NameOfDay() { return DayName(WeekDay); }

		public string NameOfMonth() { return MonthName(Month); }

		public TDate Previous(int desiredDayOfWeek)
		{
			int todaysDow, days;
			if (!IsDayOfWeekValid(desiredDayOfWeek)) return null;
			desiredDayOfWeek--;
			todaysDow = WeekDay - 1;
			days = Julnum;
			// Result is on or before this date; asking for this date's own weekday returns this
			// date.
			if (desiredDayOfWeek > todaysDow)
				todaysDow += 7 - desiredDayOfWeek;
			else
				todaysDow -= desiredDayOfWeek;
			days -= todaysDow;
			return new TDate(days);
		}

		public TDate Previous(string dayName)
		{
			int dayOfWeek = DayOfWeek(dayName);
			if (!IsDayOfWeekValid(dayOfWeek)) return null;
			return Previous(dayOfWeek);
		}

		#endregion

		#region Static Methods

		public static bool DayIsWithinMonth(int month, int day, int year)
		{
			int mds;
			if (day <= 0 || !IsMonthValid(month)) return false;
			mds = daysPerMonth[month - 1];
			if (IsLeap(year) && month == 2) mds++;
			return day <= mds;
		}

		public static int DaysInYear(int year) { return IsLeap(year) ? 366 : 365; }

		public static string DayName(int weekDayNumber) { return IsDayOfWeekValid(weekDayNumber) ? dayNames[weekDayNumber - 1] : null; }

		public static int DayOfWeek(string nameOfDay)
		{
			int r = ctstr.FindMatch(nameOfDay, abrevDayNames, 7, true);
			if (r >= 0) return r + 1;
			return 0;
		}

		public static int HashValue(TDate d) { return d.Hash; }

		public static int IndexOfMonth(string nameOfMonth)
		{
			int r = ctstr.FindMatch(nameOfMonth, abrevMonthNames, 12, true);
			if (r >= 0) return r + 1;
			return 0;
		}

		/// <summary>
		/// year &amp; 3 equals year % 4 for non-negative years, so 1900 is not leap and 2000 is.
		/// </summary>
		public static bool IsLeap(int year) { return ((year & 3) == 0 && (year % 100 != 0 || year % 400 == 0) ); }

		public static int Jday(int m, int d, int y)
		{
			int cent, jc;
			// Years 0 to 99 are read as 1900 to 1999.
			if (y <= 99) { y = y + 1900; }
			// Invalid dates yield 0, which IsValid treats as invalid.
			if (!DayIsWithinMonth(m, d, y)) return 0;
			// Counting months from March puts the leap day at the end of the counted year. 1 March
			// 2000 gives 2451605.
			if (m > 2) m = m - 3;
			else
			{
				m = m + 9;
				y = y - 1;
			}

			cent = y / 100;
			jc = y - 100 * cent;
			return ((146097*cent) >> 2) + ((1461*jc) >> 2) + (153*m + 2)/5 + d + 1721119;
		}

		public static string MonthName(int monthNumber) { return IsMonthValid(monthNumber) ? monthNames[monthNumber - 1] : null; }

		public static bool operator < (TDate left, TDate right) { return left.Julnum < right.Julnum; }

		public static bool operator > (TDate left, TDate right) { return left.Julnum > right.Julnum; }

		public static bool operator <= (TDate left, TDate right) { return left.Julnum <= right.Julnum; }

		public static bool operator >= (TDate left, TDate right) { return left.Julnum >= right.Julnum; }

		public static bool operator == (TDate left, TDate right)
		{
			if (ReferenceEquals(left, right)) return true;
			if (ReferenceEquals(left, null) || ReferenceEquals(right, null)) return false;
			return left.Julnum == right.Julnum;
		}

		public static bool operator != (TDate left, TDate right) { return ! (left == right); }

		public static int operator - (TDate left, TDate right) { return left.Julnum - right.Julnum; }

		public static TDate operator + (TDate dt, int dd) { return new TDate(dt.Julnum + dd); }

		public static TDate operator + (int dd, TDate dt) { return new TDate(dt.Julnum + dd); }

		public static TDate operator - (TDate dt, int dd) { return new TDate(dt.Julnum - dd); }

		/// <summary>
		/// Unlike + and -, these change the operand itself and return the same instance.
		/// </summary>
		public static TDate operator++ (TDate dt) { dt.Julnum += 1; return dt; }

		public static TDate operator-- (TDate dt) { dt.Julnum -= 1; return dt; }

		private static bool IsDayOfWeekValid(int x) { return (x >= 1 && x <= 7) ? true : false; }

		private static bool IsMonthValid(int x) { return (x >= 1 && x <= 12) ? true : false; }

		#endregion
	}
}
