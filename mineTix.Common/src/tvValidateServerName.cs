/*
 * Accepts a server name made only of ASCII letters and digits by removing each allowed character
 * and rejecting any remainder, so spaces, dots and hyphens fail. An empty name throws from
 * Substring.
 */
using System;

namespace mineTix.Common
{
	public class tvValidateServerName
	{
		public tvValidateServerName()
		{

		}

		public static bool IsValidServerName(string serverName)
		{
			if (serverName.Substring(0, 1) == " ")
				return false;

			string tmpBuff = serverName;
			char[] invalidChars = validServerNameCharacters.ToCharArray();
			{
				for (int i = 0; i < invalidChars.Length; i++)
				{
					char c = invalidChars[i];
					tmpBuff = tmpBuff.Replace(c.ToString(), string.Empty);
				}
			}
			if (tmpBuff.Length > 0)
				return false;

			return true;
		}

		private static string validServerNameCharacters = "AaBbCcDdEeFfGgHhIiJjKkLlMmNnOoPpQqRrSsTtUuVvWwXxYyZz0123456789";
	}
}
