/*
 * Holds a year-month interval as two integers with text round-tripping, arithmetic and
 * year-then-month comparison operators. ToString writes "+Y-M" or "-Y-M", and TryParse reads the
 * same shapes back.
 */
using System;
using System.Globalization;

namespace Devart.SytaTor.DataGeneration.Generators.Oracle
{
	[Serializable()]
	public class YMInterval : IComparable
	{
		public YMInterval() : this(0, 0) { }

		public YMInterval(int year, int month)
		{
			this.Year = year;
			this.Month = month;
		}

		public int Year { get; set; }
		public int Month { get; set; }

		public override string ToString()
		{
			return string.Format(this.Year < 0 ? formatNegative : formatPositive, this.Year, this.Month);
		}

		public override int GetHashCode()
		{
			// For example, year 2 and month 3 hash to 515.
			return (this.Year << 8) + this.Month;
		}

		public override bool Equals(object obj)
		{
			var typed = obj as YMInterval;
			// Non-YMInterval arguments fall back to reference equality.
			return typed == null ? base.Equals(obj) : this == typed;
		}

		public static bool TryParse(string input, out YMInterval value)
		{
			string[] pieces;
			int start;

			value = null;
			// A leading minus yields an empty first piece: "-2-3" splits into three pieces, skips
			// the first and negates the year to -2. "+2-3" gives two pieces, and NumberStyles.Any
			// accepts the plus.
			pieces = input.Trim().Split('-');
			start = 0;
			if (pieces.Length == 3) start++;
			else if (pieces.Length != 2) return false;

			try
			{
				int year = int.Parse(pieces[start++], NumberStyles.Any, CultureInfo.InvariantCulture);
				int month = int.Parse(pieces[start], NumberStyles.Any, CultureInfo.InvariantCulture);
				// start reaches 2 only on the three-piece path.
				value = start == 2 ? new YMInterval(-year, month) : new YMInterval(year, month);
				return true;
			}
			catch (FormatException) { }
			catch (ArgumentException) { }
			catch (OverflowException) { }

			return false;
		}

		public static YMInterval operator +(YMInterval value1, YMInterval value2)
		{
			int month = value1.Month + value2.Month;
			int year = value1.Year + value2.Year;

			// Carries whole years out of the month sum: 1-10 plus 0-5 gives month 15, then 2-3.
			while (month >= 12)
			{
				month -= 12;
				year++;
			}

			return new YMInterval(year, month);
		}

		public static YMInterval operator -(YMInterval value1, YMInterval value2)
		{
			int month = value1.Month - value2.Month;
			int year = value1.Year - value2.Year;

			// Borrows a year while the month is negative: 2-1 minus 0-3 gives month -2, then 1-10.
			while (month < 0)
			{
				month += 12;
				year--;
			}

			return new YMInterval(year, month);
		}

		public static bool operator <=(YMInterval value1, YMInterval value2)
		{
			return value1.Year < value2.Year || (value1.Year == value2.Year && !(value1.Month > value2.Month));
		}

		public static bool operator >=(YMInterval value1, YMInterval value2)
		{
			return value1.Year > value2.Year || (value1.Year == value2.Year && !(value1.Month < value2.Month));
		}

		public static bool operator <(YMInterval value1, YMInterval value2)
		{
			return value1.Year < value2.Year || (value1.Year == value2.Year && value1.Month < value2.Month);
		}

		public static bool operator ==(YMInterval value1, YMInterval value2)
		{
			// object.Equals with null avoids recursing into this operator; two nulls compare
			// equal, one null does not.
			return (!Equals(value1, null) && !Equals(value2, null)) 
				? value1.Year == value2.Year && value1.Month == value2.Month
				: (object)value1 == (object)value2;
		}

		public static bool operator !=(YMInterval value1, YMInterval value2)
		{
			return (!Equals(value1, null) && !Equals(value2, null))
				? value1.Year != value2.Year || value1.Month != value2.Month
				: (object)value1 != (object)value2;
		}

		public static bool operator >(YMInterval value1, YMInterval value2)
		{
			return value1.Year > value2.Year || (value1.Year == value2.Year && value1.Month > value2.Month);
		}

		public int CompareTo(object other)
		{
			// Orders by year then month; a non-YMInterval argument makes the cast throw.
			var arg = (YMInterval)other;
			if (this == arg) return 0;
			return this > arg ? 1 : -1;
		}

		/// <summary>
		/// Positive years need an explicit plus; negative years already print their minus.
		/// </summary>
		private static string formatPositive = "+{0}-{1}";
		private static string formatNegative = "{0}-{1}";
	}
}
