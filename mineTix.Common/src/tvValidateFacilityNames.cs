/*
 * Checks a facility name by turning every allowed character into a space and trimming; anything
 * left is a character outside the allowed set. The first character is checked the same way against
 * a narrower set, so a leading $, &, ), _, -, =, ] or } is refused. An empty name throws from
 * Substring.
 */
using System;

namespace mineTix.Common
{
	public class tvValidateFacilityNames
	{
		public tvValidateFacilityNames()
		{ }

		public static bool IsValidFacilityName(string facilityName)
		{
			if (facilityName.Substring(0, 1) == " ")
				return false;

			string tmpBuff = facilityName.Substring(0, 1);
			char[] invalidFirstChars = validFacilityNameLeadingCharacter.ToCharArray();
			{
				for (int i = 0; i < invalidFirstChars.Length; i++)
				{
					char c = invalidFirstChars[i];
					tmpBuff = tmpBuff.Replace(c, ' ');
				}
			}
			// Trim with no arguments removes all whitespace, so whitespace between allowed
			// characters passes.
			tmpBuff = tmpBuff.Trim();
			if (tmpBuff.Length > 0)
				return false;

			tmpBuff = facilityName;
			char[] invalidChars = validFacilityNameCharacters.ToCharArray();
			{
				for (int i = 0; i < invalidChars.Length; i++)
				{
					char c = invalidChars[i];
					tmpBuff = tmpBuff.Replace(c, ' ');
				}
			}
			tmpBuff = tmpBuff.Trim();
			if (tmpBuff.Length > 0)
				return false;

			return true;
		}

		private static string validFacilityNameCharacters = "AaBbCcDdEeFfGgHhIiJjKkLlMmNnOoPpQqRrSsTtUuVvWwXxYyZz$&*()_-=+{[]}:.,0123456789";
		private static string validFacilityNameLeadingCharacter = "AaBbCcDdEeFfGgHhIiJjKkLlMmNnOoPpQqRrSsTtUuVvWwXxYyZz*(+{[:.,0123456789";
	}
}
