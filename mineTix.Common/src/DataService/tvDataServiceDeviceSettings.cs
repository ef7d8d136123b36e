/*
 * Saves device settings as binary files and loads them back, and gathers every .dtp file in a
 * directory. Save writes the bytes from ToBytes to the settings' FileName, replacing any old
 * content. Open checks a 16-bit marker before parsing with DeviceSettingsGet and returns null when
 * reading fails. GetDeviceSettingsCollection relies on that null to skip unreadable files.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using mineTix.Common.Driver;

namespace mineTix.Common.DataService
{
	public class tvDataServiceDeviceSettings
	{
		#region Instantiation
		public tvDataServiceDeviceSettings()
		{
		}
		#endregion

		/// <summary>
		/// Saves the device settings.
		/// </summary>
		public static bool Save(ref tvDeviceSettings settings)
		{
			// This overload always overwrites an existing file.
			FileStream fileStreamWrite = GetFileStreamToWrite(settings.FileName);
			BinaryWriter binaryWriter = new BinaryWriter(fileStreamWrite);
			binaryWriter.Write(settings.ToBytes());
			binaryWriter.Close();
			fileStreamWrite.Close();
			return true;
		}

		/// <summary>
		/// Saves the device settings.
		/// </summary>
		public static bool Save(ref tvDeviceSettings settings, bool replace)
		{
			// With replace false, an existing file is left untouched and false is returned.
			if (replace == false)
			{
				if (File.Exists(settings.FileName) == true)
				{
					return false;
				}
			}
			FileStream fileStreamWrite = GetFileStreamToWrite(settings.FileName);
			BinaryWriter binaryWriter = new BinaryWriter(fileStreamWrite);
			binaryWriter.Write(settings.ToBytes());
			binaryWriter.Close();
			fileStreamWrite.Close();
			return true;
		}

		/// <summary>
		/// Opens a saved device settings file.
		/// </summary>
		public static tvDeviceSettings Open(string fileName)
		{
			var deviceSettings = default(tvDeviceSettings);
			// This call is outside the try, so a missing file throws to the caller.
			// FileShare.ReadWrite lets other handles keep the file open for writing.
			FileStream fileStreamRead = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

			try
			{
				BinaryReader binaryReader = new BinaryReader(fileStreamRead);
				// BinaryReader reads the first two bytes as a little-endian Int16, and only the
				// value 13824 leads to parsing.
				var fileID = binaryReader.ReadInt16();
				if (fileID == 13824)
				{
					deviceSettings = tvDeviceSettings.DeviceSettingsGet(ref binaryReader);
				}
				// When the marker differs, deviceSettings is still null and this assignment
				// throws. The catch swallows that, so Open returns null; a failure inside
				// DeviceSettingsGet ends the same way.
				deviceSettings.FileName = fileName;
			}
			catch (Exception)
			{
			}
			fileStreamRead.Close();
			return deviceSettings;
		}

		public static tvDeviceSettingsCollection GetDeviceSettingsCollection(string filePath)
		{
			var settings = new tvDeviceSettingsCollection();
			// Only the top directory is scanned. The extension test is case-sensitive, so a file
			// ending in .DTP is skipped.
			var files = Directory.GetFiles(filePath);
			foreach (string file in files)
			{
				var fi = new FileInfo(file);
				if ((fi.Extension == ".dtp"))
				{
					var tvTempSettings = Open(file);
					if (tvTempSettings != null)
					{
						// The last write time is stored as text in the current culture's format.
						tvTempSettings.FileDate = fi.LastWriteTime.ToString();
						settings.Add(tvTempSettings);
					}
				}
			}
			return settings;
		}

		private static FileStream GetFileStreamToWrite(string fileName)
		{
			FileStream fileStreamToWrite;
			// An existing file is truncated and reopened, and a missing one is created.
			if (File.Exists(fileName) == true)
			{
				fileStreamToWrite = File.Open(fileName, FileMode.Truncate);
			}
			else
			{
				fileStreamToWrite = File.Open(fileName, FileMode.Create);
			}
			return fileStreamToWrite;
		}
	}
}
