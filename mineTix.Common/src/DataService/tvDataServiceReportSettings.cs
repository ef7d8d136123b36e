///===========================================================================================================
///tvDataServiceReportSettings
///===========================================================================================================
using System;
using System.IO;

namespace mineTix.Common.DataService
{
    public class tvDataServiceReportSettings
    {
        /// <summary>
        /// Writes settings.ToBytes() over fileName, truncating or creating it. The result is always
        /// true, and any failure throws instead.
        /// </summary>
        public static bool Save(string fileName, ref tvReportSettings settings)
        {
            bool _successful = true;
            FileStream fs = GetFileStreamToWriteTo(fileName);
            BinaryWriter bw = new BinaryWriter(fs);
            bw.Write(settings.ToBytes());
            fs.Close();
            return _successful;
        }

        /// <summary>
        /// Example: "layout.trs" is tried first, then "layout.trsPro". When neither exists a new
        /// default tvReportSettings is returned.
        /// </summary>
        public static tvReportSettings Open(string fileName)
        {
            tvReportSettings settings = null;
            //The Pro file will be searched if the standard file not found
            string fileNamePro = fileName + "Pro";
            if (System.IO.File.Exists(fileName))
            {
                settings = GetReportSettings(fileName);
            }
            else if (System.IO.File.Exists(fileNamePro))
            {
                settings = GetReportSettings(fileNamePro);
            }
            else
            {
                settings = new tvReportSettings();
            }
            return settings;
        }
        /// <summary>
        /// Looks for fileName in basePath, then in a folder named basePath plus "Pro". Example:
        /// basePath "C:\Reports" gives the sibling "C:\ReportsPro\a.trs", while "C:\Reports\",
        /// ending in a separator, gives the subfolder "C:\Reports\Pro\a.trs".
        /// </summary>
        public static tvReportSettings Open(string fileName, string basePath)
        {
            tvReportSettings settings = null;
            //The Pro directory will be searched if the standard file not found
            string fileNameStd = Path.Combine(basePath, fileName);
            string fileNamePro = Path.Combine(basePath + "Pro", fileName);
            if (System.IO.File.Exists(fileNameStd))
            {
                settings = GetReportSettings(fileNameStd);
            }
            else if (System.IO.File.Exists(fileNamePro))
            {
                settings = GetReportSettings(fileNamePro);
            }
            else
            {
                settings = new tvReportSettings();
            }
            return settings;
        }
        /// <summary>
        /// Checks the two-byte tvReportSettings marker and hands the positioned reader to
        /// ReportSettingsGet. A wrong marker or any read error gives default settings rather than
        /// null.
        /// </summary>
        private static tvReportSettings GetReportSettings(string fileName)
        {
            // The open sits outside the try, so a file that cannot be opened throws to the caller
            // even after the existence check in Open.
            FileStream fs = System.IO.File.Open(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            BinaryReader br = new BinaryReader(fs);
            tvReportSettings settings = null;
            try
            {
                if (br.ReadInt16() == (short)tvClassTypeShort.tvReportSettings)
                {
                    settings = tvReportSettings.ReportSettingsGet(ref br);
                }
                else
                {
                    settings = new tvReportSettings();
                }
            }
            catch (System.Exception)
            {
                settings = new tvReportSettings();
            }
            fs.Close();
            return settings;
        }
        #region GetFileStreamToWrite
        /// <summary>
        /// Returns a write stream at length zero, truncating an existing file or creating a new
        /// one.
        /// </summary>
        private static FileStream GetFileStreamToWriteTo(string fileName)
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
