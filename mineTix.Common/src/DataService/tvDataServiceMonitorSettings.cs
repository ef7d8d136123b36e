///===========================================================================================================
///tvDataServiceMonitorSettings
///===========================================================================================================
using System;
using System.IO;

namespace mineTix.Common.DataService
{
    public class tvDataServiceMonitorSettings
    {
        /*======================================================================================================
        Data Service MonitorSettings
        ======================================================================================================*/
        #region tvDataServiceMonitorSettings
        public tvDataServiceMonitorSettings()
        { 
        }
        #endregion

        #region Save
        /// <summary>
        /// Serialises the settings with ToBytes and writes them to settings.FileName, replacing any
        /// existing file. Any exception while opening or writing is caught; whatever was opened is
        /// closed and false is returned.
        /// </summary>
        public static bool Save(ref tvMonitorSettings settings)
        {
            Stream fs = null;
            BinaryWriter bw = null;
            try
            {
                // The file is truncated before ToBytes runs, so a failure after this point leaves
                // an existing file empty or partly written rather than unchanged.
                fs = GetFileStreamToWrite(settings.FileName);
                bw = new BinaryWriter(fs);
                bw.Write(settings.ToBytes());
            }
            catch (System.Exception)
            {
                if (bw != null) bw.Close();
                if (fs != null) fs.Close();
                return false;
            }
            bw.Close();
            fs.Close();
            return true;
        }
        #endregion

        #region Save
        /// <summary>
        /// With replace false, an existing file is left untouched and false is returned. This is
        /// the same false a write failure gives, so callers cannot tell the two apart.
        /// </summary>
        public static bool Save(ref tvMonitorSettings settings, Boolean replace)
        {
            Stream fs = null;
            BinaryWriter bw = null;

            if (!replace && File.Exists(settings.FileName))
                return false;

            try
            {
                fs = GetFileStreamToWrite(settings.FileName);
                bw = new BinaryWriter(fs);
                bw.Write(settings.ToBytes());
            }
            catch (System.Exception)
            {
                if (bw != null) bw.Close();
                if (fs != null) fs.Close();
                return false;
            }
            bw.Close();
            fs.Close();
            return true;
        }
        #endregion

        #region Open
        /// <summary>
        /// Reads a file whose first two bytes hold the tvMonitorSettings type marker and hands the
        /// reader, positioned after them, to MonitorSettingsGet. Returns null for a wrong marker, a
        /// missing or short file, or any exception.
        /// </summary>
        public static tvMonitorSettings Open(string fileName)
        { 
            FileStream fs = null;
            tvMonitorSettings settings = null;
            try
            {
                // FileShare.ReadWrite lets the file be read while another handle has it open for
                // writing.
                fs = System.IO.File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                BinaryReader br = new BinaryReader(fs);
                if (br.ReadInt16() == (short)tvClassTypeShort.tvMonitorSettings) 
                {
                    settings = tvMonitorSettings.MonitorSettingsGet(ref br);
                    // FileName is set to the path actually read, so a later Save writes back to
                    // the same file.
                    settings.FileName = fileName;
                }
            }
            catch (System.Exception)
            {
            }
            if (fs != null) fs.Close();
            return settings;
        }
        #endregion

        #region GetMonitorSettingsCollection
        /// <summary>
        /// Collects every settings file in the folder that opens successfully and silently skips
        /// the rest; subfolders are not searched.
        /// </summary>
        public static tvMonitorSettingsCollection GetMonitorSettingsCollection(string filePath)
        {
            tvMonitorSettingsCollection settingsCollection = new tvMonitorSettingsCollection();
            foreach (string _f in System.IO.Directory.GetFiles(filePath))
            {
                FileInfo _fileInfo = new FileInfo(_f);
                // The extension test is an exact, case-sensitive string match, so a file ending in
                // ".MTP" is ignored.
                if (_fileInfo.Extension == ".mtp")
                {
                    tvMonitorSettings settings = tvDataServiceMonitorSettings.Open(_f);
                    if (settings != null)
                    {
                        // FileDate is the file's last write time, converted to text using the
                        // current culture.
                        settings.FileDate = _fileInfo.LastWriteTime.ToString();
                        settingsCollection.Add(settings);
                    }
                }
            }
            return settingsCollection;
        }
        #endregion

        #region GetFileStreamToWrite
        /// <summary>
        /// Returns a write stream at length zero: Truncate when the file exists, Create otherwise.
        /// </summary>
        private static FileStream GetFileStreamToWrite(string fileName)
        {
            FileStream fs;
            //truncate or create the file
            if (System.IO.File.Exists(fileName))
            {
                fs = System.IO.File.Open(fileName, System.IO.FileMode.Truncate);
            }
            else
            {
                fs = System.IO.File.Open(fileName, System.IO.FileMode.Create);
            }
            return fs;
        }

        #endregion
    }
}
