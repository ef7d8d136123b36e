/*
 * Accepts a dotted string of exactly four parts, each parsing as an integer from 0 to 255. A
 * leading space on the whole string fails, but int.Parse tolerates whitespace and a sign around
 * each part, so a part such as +3 passes. An empty string throws from Substring.
 */
using System;

namespace mineTix.Common
{
	public class tvValidateIPAddressString
	{
		public tvValidateIPAddressString()
		{ }

		public static bool IsValidIPAddressString(string addressString)
		{
			if (addressString.Substring(0, 1) == " ")
				return false;

			string[] nums;
			int num = -1;

			nums = addressString.Split('.');
			if (nums == null)
				return false;
			if (nums.Length < 4)
				return false;
			if (nums.Length > 4)
				return false;

			try
			{
				num = int.Parse(nums[0]);
				if (num < 0)
					return false;
				if (num > 255)
					return false;
			}
			catch (Exception) { return false; }
			try
			{
				num = int.Parse(nums[1]);
				if (num < 0)
					return false;
				if (num > 255)
					return false;
			}
			catch (Exception) { return false; }
			try
			{
				num = int.Parse(nums[2]);
				if (num < 0)
					return false;
				if (num > 255)
					return false;
			}
			catch (Exception) { return false; }
			try
			{
				num = int.Parse(nums[3]);
				if (num < 0)
					return false;
				if (num > 255)
					return false;
			}
			catch (Exception) { return false; }

			return true;
		}
	}
}
