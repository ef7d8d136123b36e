/*
 * Checks calendar dates, limited to years 1961 through 2059, given either as separate numbers or
 * as a month/day/year string.
 */
using System;

namespace mineTix.Common
{
	public class tvValidateDate
	{
		public tvValidateDate() { }

		/// <summary>
		/// Every check runs even after one fails, and a month outside 1 to 12 matches no case while
		/// valid is already false. In this year range, divisibility by 4 is exactly the leap-year
		/// rule, because the only century year in range is divisible by 400.
		/// </summary>
		public static bool IsValidMonthDayYear(int year, int month, int day)
		{
			bool valid = true;

			// Validate year
			if (year < 1961 || year > 2059)
				valid = false;
			// Validate month
			if (month < 1 || month > 12)
				valid = false;
			// Validate day
			switch (month)
			{
				case 1:
				case 3:
				case 5:
				case 7:
				case 8:
				case 10:
				case 12:
					if (day < 1 || day > 31)
						valid = false;
					break;
				case 2:
					if ((year % 4) == 0)
					{
						if (day < 1 || day > 29)
							valid = false;
					}
					else
					{
						if (day < 1 || day > 28)
							valid = false;
					}
					break;
				case 4:
				case 6:
				case 9:
				case 11:
					if (day < 1 || day > 30)
						valid = false;
					break;
			}

			return valid;
		}

		/// <summary>
		/// Expects exactly three '/'-separated fields in month, day, year order. A non-numeric
		/// field returns false, while a null string throws from Split.
		/// </summary>
		public static bool IsValidDateString(string datestring)
		{
			string[] fields;
			int year = 0;
			int month = 0;
			int day = 0;

			fields = datestring.Split('/');
			if (fields == null)
				return false;
			if (fields.Length < 3)
				return false;
			if (fields.Length > 3)
				return false;

			try
			{
				month = int.Parse(fields[0]);
			}
			catch (Exception) { return false; }
			try
			{
				day = int.Parse(fields[1]);
			}
			catch (Exception) { return false; }
			try
			{
				year = int.Parse(fields[2]);
			}
			catch (Exception) { return false; }

			if (IsValidMonthDayYear(year, month, day))
				return true;
			return false;
		}
	}
}
