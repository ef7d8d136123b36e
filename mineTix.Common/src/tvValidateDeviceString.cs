using System;

namespace mineTix.Common
{
	public class tvValidateDeviceString
	{
		public tvValidateDeviceString()
		{

		}

		/// <summary>
		/// Throws on a null or empty string because Substring(0, 1) needs at least one character.
		/// </summary>
		public static bool IsValidDeviceString(string deviceString)
		{
			if (deviceString.Substring(0, 1) == " ")
				return false;

			string tmpBuff = deviceString;
			char[] invalidChars = validDeviceStringCharacters.ToCharArray();
			{
				for (int i = 0; i < invalidChars.Length; i++)
				{
					char c = invalidChars[i];
					// Every allowed character becomes a space, so anything left after trimming the
					// spaces is a character that is not allowed; blanks inside the string pass.
					tmpBuff = tmpBuff.Replace(c, ' ');
				}
			}
			tmpBuff = tmpBuff.Trim(' ');
			if (tmpBuff.Length > 0)
				return false;

			return true;
		}

		private static string validDeviceStringCharacters = "0123456789$&*()_-=+{[]}:.,AaBbCcDdEeFfGgHhIiJjKkLlMmNnOoPpQqRrSsTtUuVvWwXxYyZz";
	}
}
