/*
 * Stores settings objects as binary files and reads them back. Save writes settings.ToBytes() to
 * fileName as given and truncates any existing file, while Open joins fileName with basePath and
 * returns new default settings when that file is missing. GetSettings passes the reader to
 * tvPrivaLiaSettings.SettingsGet only after a leading 16-bit marker matches.
 */
using System.IO;
using mineTix.Common;

namespace privaLia
{
	public class tvDataServicePrivaLiaSettings
	{
		public tvDataServicePrivaLiaSettings() { }

		public static bool Save(string fileName, ref tvPrivaLiaSettings settings)
		{
			bool ret = false;
			// An empty name returns false and nothing is written.
			if (fileName != string.Empty)
			{
				FileStream fs = GetFileStreamToWrite(fileName);
				BinaryWriter bw = new BinaryWriter(fs);
				bw.Write(settings.ToBytes());
				fs.Close();
				ret = true;
			}
			return ret;
		}

		public static tvPrivaLiaSettings Open(string fileName, string basePath)
		{
			tvPrivaLiaSettings settings = null;
			string settingsFile = Path.Combine(basePath, fileName);
			if (File.Exists(settingsFile))
			{
				settings = GetSettings(settingsFile, basePath);
			}
			else
			{
				settings = new tvPrivaLiaSettings(basePath);
			}
			return settings;
		}

		private static tvPrivaLiaSettings GetSettings(string settingsFile, string basePath)
		{
			FileStream fs = File.Open(settingsFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			BinaryReader br = new BinaryReader(fs);

			try
			{
				// BinaryReader reads little-endian, so the file must begin with the bytes 0x00
				// 0x71. Any other start, or any exception while parsing, returns defaults built
				// from basePath, and finally closes the stream in every case.
				if (br.ReadInt16() == 0x7100)
				{
					tvPrivaLiaSettings tmpSettings = tvPrivaLiaSettings.SettingsGet(ref br);
					return tmpSettings;
				}
				else
				{
					return new tvPrivaLiaSettings(basePath);
				}
			}
			catch
			{
				return new tvPrivaLiaSettings(basePath);
			}
			finally { fs.Close(); }
		}

		private static FileStream GetFileStreamToWrite(string fileName)
		{
			FileStream fs;

			if (File.Exists(fileName))
			{
				fs = File.Open(fileName, FileMode.Truncate);
			}
			else
			{
				fs = File.Open(fileName, FileMode.Create);
			}
			return fs;
		}
	}
}
